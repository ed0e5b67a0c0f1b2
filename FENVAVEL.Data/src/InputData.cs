using System;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 4.12.4, item B1 from XLS
    public class InputData
    {
        #region Properties
        /// <summary>
        /// Id, RouterId and InputConfigurationId are separate Guids. This input refers to its
        /// router and configuration by id only and does not hold those objects.
        /// </summary>
        public Guid Id { get; private set; } //B1.1
        public string Name { get; private set; } //B1.2
        public Guid RouterId { get; private set; } //B1.3
        public VideoPortId RouterInput { get; private set; } //B1.4
        public Guid InputConfigurationId { get; private set; } //B1.5
        public ThumbnailType ThumbnailType { get; private set; } //B1.6
        /// <summary>
        /// PreferredTreatment is a raw Guid with no wrapper type. Guid.Empty is accepted like any
        /// other value.
        /// </summary>
        public Guid PreferredTreatment { get; private set; } //B1.7
        public int PreferredLayer { get; private set; } //B1.8
        #endregion

        /// <summary>
        /// Constructor for InputData
        /// </summary>
        /// <param name="id">Unique ID of the Input.</param>
        /// <param name="name">The name of the of the Input.</param>
        /// <param name="routerId">The unique ID of the Router hardware.</param>
        /// <param name="routerInput">Port ID of the physical input port on the hardware.</param>
        /// <param name="inputConfigurationId">The InputConfiguration ID associated with this Input instance.</param>
        /// <param name="thumbnailType">The thumbnail type.</param>
        /// <param name="preferredTreatment">The preferred TreatmentId.</param>
        /// <param name="preferredLayer">The preferred Layer.</param>
        public InputData(Guid id, string name, Guid routerId, VideoPortId routerInput, Guid inputConfigurationId, ThumbnailType thumbnailType, Guid preferredTreatment, int preferredLayer)
        {
            // Every value is assigned once here. The private setters keep callers from changing
            // the input afterwards.
            Id = id;
            Name = name;
            RouterId = routerId;
            RouterInput = routerInput;
            InputConfigurationId = inputConfigurationId;
            ThumbnailType = thumbnailType;
            PreferredTreatment = preferredTreatment;
            PreferredLayer = preferredLayer;
        }
    }
} //4.12.4
