#region Using Directives

using System;
using System.Linq;
using System.Runtime.InteropServices;

#endregion // Using Directives

namespace Calrevel.Common
{
    /// <summary>
    /// Provides conversion methods for <see cref="string"/> paths between local
    /// and remote platforms.
    /// </summary>
    public static class FileHelpers
    {
        ///////////////////////////////////////////////////////////////////////
        // ConvertToRelativePath
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Converts the specified <paramref name="absolutePathParts"/> to a
        /// path relative to the current data root <see cref="OSPlatform"/>.
        /// </summary>
        /// <param name="platform">
        /// The platform associated with the <paramref name="absolutePathParts"/>.
        /// </param>
        /// <param name="absolutePathParts">
        /// The absolute path to convert.
        /// </param>
        /// <returns>
        /// A <see cref="string"/>, or <b>null</b>.
        /// </returns>
        public static string ConvertToRelativePath(OSPlatform platform , params string[] absolutePathParts)
        {
            // A null array yields null here, while the single-string overload turns null into an
            // empty string.
            if (absolutePathParts == null) return null;
            // A single part skips PathCombine, so it is not joined or normalized for the platform.
            if (absolutePathParts.Length == 1) return ConvertToRelativePath(absolutePathParts[0]);
            var fullPath = Constants.PathCombine(platform , absolutePathParts);
            return ConvertToRelativePath(fullPath);
        }

        ///////////////////////////////////////////////////////////////////////
        // ConvertToRelativePath
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Converts the specified <paramref name="absoluteFile"/> to a path
        /// relative to the current data root <see cref="OSPlatform"/>.
        /// </summary>
        /// <param name="absoluteFile">
        /// The absolute path to convert.
        /// </param>
        /// <returns>
        /// A <see cref="string"/>.
        /// </returns>
        public static string ConvertToRelativePath(string absoluteFile)
        {
            // Null maps to an empty string rather than null, so callers can chain string
            // operations on the result.
            if (absoluteFile == null) return string.Empty;
            string convertedPath;
            // Strips a drive prefix such as "C:\" only when something follows it; "C:\data\x"
            // becomes "data\x", while a bare "C:\" of length 3 is left unchanged.
            if (absoluteFile.Length > 3 && absoluteFile.Substring(1 , 2).ToLower() == @":\")
            {
                convertedPath = absoluteFile.Substring(3 , absoluteFile.Length - 3);
            }
            else
            {
                convertedPath = absoluteFile;
            }
            // Drops one leading forward slash so a Unix absolute path like "/data/x" becomes
            // "data/x"; a second leading slash would remain.
            if (convertedPath.Length > 0 && convertedPath[0] == '/') convertedPath = convertedPath.Substring(1);
            return convertedPath;
        }

        ///////////////////////////////////////////////////////////////////////
        // ConvertToRemotePath
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Converts the specified <paramref name="localPath"/> to a remote path
        /// using the <paramref name="remotePlatform"/>.
        /// </summary>
        /// <param name="remotePlatform">
        /// The target remote platform; or null to use the current platform
        /// (meaning no conversion is actually made).
        /// </param>
        /// <param name="localPath">
        /// The path on the local platform.
        /// </param>
        /// <returns>
        /// A <see cref="string"/>.
        /// </returns>
        public static string ConvertToRemotePath(OSPlatform? remotePlatform ,
            string localPath)
        {
            // A null remote platform resolves to the local one, and ConvertPath then returns the
            // path unchanged.
            var localPlatform = Constants.GetOSPlatform();
            return ConvertPath(localPlatform , remotePlatform ?? localPlatform ,
                localPath);
        }

        ///////////////////////////////////////////////////////////////////////
        // ConvertToLocalPath
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Converts the specified <paramref name="remotePath"/> to a local path
        /// using the <paramref name="remotePlatform"/>.
        /// </summary>
        /// <param name="remotePlatform">
        /// The originating remote platform; or null to use the current platform
        /// (meaning no conversion is actually made).
        /// </param>
        /// <param name="remotePath">
        /// The path on the remote platform.
        /// </param>
        /// <returns>
        /// A <see cref="string"/>.
        /// </returns>
        public static string ConvertToLocalPath(OSPlatform? remotePlatform ,
            string remotePath)
        {
            var localPlatform = Constants.GetOSPlatform();
            // Source and target are swapped compared with ConvertToRemotePath, so the same
            // ConvertPath handles both directions.
            return ConvertPath(remotePlatform ?? localPlatform , localPlatform ,
                remotePath);
        }

        ///////////////////////////////////////////////////////////////////////
        // ConvertPath
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Converts the specified <paramref name="path"/> from the 
        /// <paramref name="localPlatform"/> to the <paramref name="remotePlatform"/>.
        /// </summary>
        /// <param name="localPlatform">
        /// The local platform.
        /// </param>
        /// <param name="remotePlatform">
        /// The remote platform.
        /// </param>
        /// <param name="path">
        /// The path to convert.
        /// </param>
        /// <returns>
        /// A <see cref="string"/>.
        /// </returns>
        public static string ConvertPath(OSPlatform localPlatform ,
            OSPlatform remotePlatform , string path)
        {
            // Equal platforms return the input untouched, including a null path; otherwise path
            // must be non-null or StartsWith throws.
            if (localPlatform != remotePlatform)
            {
                //need to convert backslashes to forwardslashes, just in case
                var localPlatformSlash = (localPlatform == OSPlatform.Windows) ? '\\' : '/';
                // A string rather than a char, because String.Join takes a string separator.
                var remotePlatformSlash = (remotePlatform == OSPlatform.Windows) ? "\\" : "/";
                string convertedPath;
                //Determine which path we're dealing with: relative or full-path-data-root
                var dataRoot = Constants.GetDataRoot(localPlatform);
                // An absolute path under the local data root is rebased onto the remote data root,
                // and the remaining segments are rejoined with the remote separator.
                if (path.StartsWith(dataRoot))
                {
                    // The Substring skips the data root plus one separator character, so a path
                    // equal to the root alone maps straight to the remote data root.
                    convertedPath = path.Length == dataRoot.Length
                        ? Constants.GetDataRoot(remotePlatform)
                        : String.Join(remotePlatformSlash ,
                        new[] { Constants.GetDataRoot(remotePlatform) }
                            .Concat(path.Substring(dataRoot.Length + 1)
                                .Split(localPlatformSlash)));
                }
                else
                {
                    // This fallback covers paths already made relative by ConvertToRelativePath,
                    // which have the drive prefix or leading slash removed.
                    var relativeDataRoot = ConvertToRelativePath(dataRoot);
                    if (path.StartsWith(relativeDataRoot))
                    {
                        convertedPath = String.Join(remotePlatformSlash ,
                            new[] { ConvertToRelativePath(Constants.GetDataRoot(remotePlatform)) }
                                .Concat(path.Substring(relativeDataRoot.Length + 1)
                                    .Split(localPlatformSlash)));
                    }
                    else
                    {
                        // A path outside the data root only has its separators swapped, for
                        // example "a\b" becoming "a/b" when going from Windows.
                        convertedPath = String.Join(remotePlatformSlash ,
                            path.Split(localPlatformSlash));
                    }
                }
                // Segments are split only on the local separator, so a foreign separator already
                // inside the path is kept as it is.
                return convertedPath;
            }
            else return path;
        }
    }
}
