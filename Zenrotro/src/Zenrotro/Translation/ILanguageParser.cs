/*
 * A translation parser that adds loading a file and reading its LangInfo on top of ITr.
 */
namespace Zenrotro.Translation
{
    /// <summary>
    /// 语言解析器接口 方便扩充解析不同格式文件
    /// </summary>
    public interface ILanguageParser:ITr
    {
        bool Load(string file);
        LangInfo GetLanguageType(string file);
    }
}
