#region Using Directives

using System;

#endregion // Using Directives

namespace Calrevel.Common
{
    /// <summary>
    /// <see cref="EventArgs"/> type for file events.
    /// </summary>
    [Serializable]
    public class FileAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileAddedEventArgs"/>
        /// class.
        /// </summary>
        /// <param name="fileName">
        /// Full path to file.
        /// </param>
        /// <param name="requestRefresh">
        /// Flag indicating whether a refresh is requested of the file table.
        /// </param>
        public FileAddedEventArgs(string fileName , bool requestRefresh = false)
        {
            // The name is stored as given, with no null check or path normalization, so handlers
            // must accept any string the raiser passes.
            FileName = fileName;
            // Defaults to false, so raisers that omit the flag never trigger a file-table refresh.
            RequestRefresh = requestRefresh;
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a refresh is requested on the
        /// files table.
        /// </summary>
        public bool RequestRefresh { get; set; }
    }
}
