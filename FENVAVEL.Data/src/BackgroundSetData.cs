/*
 * Immutable, identified set of backgrounds: a Guid id, a name and the BackgroundData entries, the
 * same shape as AddEditBackgroundSetData plus the id.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public class BackgroundSetData
    {
        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public IEnumerable<BackgroundData> Backgrounds { get; private set; }

        public BackgroundSetData(Guid id, string name, IEnumerable<BackgroundData> backgrounds)
        {
            Id = id;
            Name = name;
            Backgrounds = backgrounds;
        }
    }
}
