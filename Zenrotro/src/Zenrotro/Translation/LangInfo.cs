/*
 * Pairs a language's display name with its NSIS number string, both set by the constructor.
 */
namespace Zenrotro.Translation
{
    public class LangInfo
    {
        public string Name;
        public string NsisNum;

        public LangInfo(string name, string nsis_num)
        {
            Name = name;
            NsisNum = nsis_num;
        }
    }
}
