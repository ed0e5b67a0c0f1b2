namespace FENVAVEL.Data
{
    //NCC-1701-B / 68000-20736-000 Rev C, Clause 4.9.4, item A19
    public class PixelSpaceData
    {
        #region Public member variables
        public int Id; //A19.1
        public string Name; //A19.2
        public double X; //A19.3
        public double Y; //A19.4
        public double Width; //A19.5
        public double Height; //A19.6
        /// <summary>
        /// These start as string.Empty rather than null, so reading them never needs a null check.
        /// </summary>
        public string CurrentBackground = string.Empty; //A19.9
        public string NextBackground = string.Empty; //A19.10
        public bool TestPatternIsActive; //A19.11
        /// <summary>
        /// TestPattern may be null even when TestPatternIsActive is true; nothing here ties the two
        /// together.
        /// </summary>
        public TestPatternData TestPattern; //A19.12
        public bool Stereoscopic; //A19.13

        /// <summary>
        /// This is used for display and logging: a space named Main with Id 3 prints as PixelSpace
        /// "Main". Id: "3".
        /// </summary>
        public override string ToString() => $"PixelSpace \"{Name}\". Id: \"{Id}\"";

        #endregion
    }
} // 4.9.4
