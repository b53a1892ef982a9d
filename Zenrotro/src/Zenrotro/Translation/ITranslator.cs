/*
 * Exposes a single Translated event of type TranslateEventHandler for subscribers.
 */
namespace Zenrotro.Translation
{
    /// <summary>
    /// 翻译指针接口
    /// </summary>
    public interface ITranslator
    {
        event TranslateEventHandler Translated;
    }
}
