using System;

/* 2.4.2 */
namespace FENVAVEL.Data
{
    public class ProjectSettingsData
    {
        /// <summary>
        /// Both values are fixed at construction through private setters. Name is not checked for
        /// null or empty.
        /// </summary>
        public Guid Id { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Constructor for ProjectSettingsData.
        /// </summary>
        /// <param name="id">The project's ID.</param>
        /// <param name="name">The project's name.</param>
        public ProjectSettingsData(Guid id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
