namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 4.8.7, item B2 from XLS
    public class ShapeData
    {
        #region Properties
        /// <summary>
        /// Using the ShapeId wrapper rather than a bare Guid keeps shape ids from being mixed up
        /// with other Guid ids.
        /// </summary>
        public ShapeId Id { get; private set; } //B2.1
        public string Name { get; private set; } //B2.2
        public string Path { get; private set; } //B2.3
        #endregion

        /// <summary>
        /// Constructor for the ShapeData
        /// </summary>
        /// <param name="id">The shape Id.</param>
        /// <param name="name">The shape Name.</param>
        /// <param name="path">The shape path.</param>
        public ShapeData(ShapeId id, string name, string path)
        {
            // Name and Path are stored as given, with no null or format checks.
            Id = id;
            Name = name;
            Path = path;
        }
    }
}
