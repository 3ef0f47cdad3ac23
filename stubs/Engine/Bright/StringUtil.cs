// Stand-in for the Bright table runtime: text of a collection for the rows' ToString.
using System.Collections;
using System.Text;

namespace Bright.Common
{
    public static class StringUtil
    {
        public static string CollectionToString(IEnumerable collection)
        {
            if (collection == null) return "null";
            var sb = new StringBuilder("{");
            foreach (var e in collection)
                sb.Append(e).Append(',');
            return sb.Append('}').ToString();
        }
    }
}
