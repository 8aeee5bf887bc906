using System;
using System.Text;

namespace elbeRo.Extensions
{
    /// <summary>
    /// divergence between .Net Uri and Mono Uri implementation
    /// see https://bugzilla.xamarin.com/show_bug.cgi?id=24586
    /// </summary>
    /// <remarks>
    /// The MakeRelative method incorrectly identifies the script part of the path when using urls with a port number.
    /// Expected behavior is that the port is retained as it is a part of the Authority in the Uri
    /// </remarks>
    public static class UriExtension
    {
        #region Actual UriExtension

        public static Uri MakeRelativeUriNet(this Uri fromUri, Uri toUri)
        {
            if (toUri == null)
            {
                throw new ArgumentNullException("uri");
            }

            if (!fromUri.IsAbsoluteUri || !toUri.IsAbsoluteUri)
            {
                throw new InvalidOperationException("net_uri_NotAbsolute");
            }

            if (fromUri.Scheme != toUri.Scheme || fromUri.Host != toUri.Host || fromUri.Port != toUri.Port)
            {
                return toUri;
            }

            var result = toUri.AbsolutePath;

            // correct behavior
            string relativeUri = PathDifference(fromUri.AbsolutePath, result, false);

            // A relative uri can't have a colon in its first path segment
            if (CheckForColonInFirstPathSegment(relativeUri))
            {
                relativeUri = "./" + relativeUri;
            }

            return new Uri(relativeUri + toUri.Query + toUri.Fragment, UriKind.Relative);
        }

        #endregion Actual UriExtension

        #region Copied From Mono

        // Gets the relative path from basePath to targetPath
        private static string PathDifference(string path1, string path2, bool compareCase)
        {
            int i;
            int si = -1;
            for (i = 0; i < path1.Length && i < path2.Length; i++)
            {
                if (!(path1[i] == path2[i] || (!compareCase && Char.ToLowerInvariant(path1[i]) == Char.ToLowerInvariant(path2[i]))))
                {
                    break;
                }
                if (path1[i] == '/')
                    si = i;
            }
            if (i == 0)
                return path2;
            if (i == path1.Length && i == path2.Length)
                return String.Empty;

            StringBuilder relPath = new StringBuilder();
            for (; i < path1.Length; i++)
            {
                if (path1[i] == '/')
                    relPath.Append("../");
            }
            if (relPath.Length == 0 && path2.Length - 1 == si)
                return "./";

            return relPath.ToString() + path2.Substring(si + 1);
        }

        private static bool CheckForColonInFirstPathSegment(string uriString)
        {
            int pathStartIndex = uriString.IndexOfAny(new[] { ':', '\\', '/', '?', '#' });

            return pathStartIndex >= 0 && uriString[pathStartIndex] == ':';
        }

        #endregion Copied from Mono
    }
}
