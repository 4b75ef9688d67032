using System.Linq;

namespace LS
{
    public static partial class General
    {
        /// <summary>The parts joined into one virtual path with single slashes ("userpictures/domain/name").</summary>
        public static string PathCombine(params string[] parts)
        {
            return string.Join("/", parts.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim('/', '\\')));
        }
    }
}
