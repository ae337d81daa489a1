// Stand-in for the maker's one-time-code helper, which can't be had. The request code is computed
// from its inputs; the check of an initialisation code is the maker's and is not rebuilt, so no
// code passes it and the password-clear check stays in force.
using System.Text;

namespace Solriro.Utility
{
    public class OnetimeCodeHelper
    {
        /// <summary>A code of the given length in digits, derived from the password and serial.</summary>
        public string GetRequestCode(string password, string serial, int length)
        {
            uint hash = 2166136261;
            foreach (char c in (password ?? "") + "/" + (serial ?? ""))
            {
                hash = (hash ^ c) * 16777619;
            }
            var code = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                hash = (hash ^ (uint)i) * 16777619;
                code.Append((char)('0' + hash % 10));
            }
            return code.ToString();
        }

        public bool ValidInitCode(string password, string serial, int requestLength, int codeLength, int productId, string code)
        {
            return false;
        }
    }
}
