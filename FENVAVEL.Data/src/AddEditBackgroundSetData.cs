/*
 * Immutable pair of a set name and its background entries; unlike BackgroundSetData it carries no
 * Guid id.
 */
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public class AddEditBackgroundSetData
    {
        public string Name { get; private set; }
        public IEnumerable<BackgroundData> Backgrounds { get; private set; }

        public AddEditBackgroundSetData(string name, IEnumerable<BackgroundData> backgrounds)
        {
            Name = name;
            Backgrounds = backgrounds;
        }
    }
}
