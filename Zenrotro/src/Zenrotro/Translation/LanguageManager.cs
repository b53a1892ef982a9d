/*
 * Keeps the registry of available languages and the active translator for the whole application.
 * Registered parsers examine each file passed to LoadResource, directly or through LoadDirectory.
 * The first parser that reports a language not yet registered is recorded together with that file.
 * Translate then picks a language by name, has its parser load the file, makes that parser the one
 * Tr delegates to, and raises Translated. Until a Translate call succeeds, Tr returns the source
 * text unchanged.
 */
using System.Collections.Generic;
using System.IO;

namespace Zenrotro.Translation
{
    /// <summary>
    /// 语言翻译类
    /// </summary>
    public class LanguageManager : ITranslator
    {
        /// <summary>
        /// Pairs a language file with the parser that recognized it, so Translate can later load
        /// that file with the same parser.
        /// </summary>
        struct LangRes
        {
            public readonly string File;
            public readonly ILanguageParser Parser;

            public LangRes(string file, ILanguageParser parser)
            {
                this.File = file;
                this.Parser = parser;
            }
        }

        /// <summary>
        /// Parsers are tried in registration order; the XML parser is registered first when
        /// Instance is created.
        /// </summary>
        private List<ILanguageParser> parsers_;
        private Dictionary<LangInfo, LangRes> languages_;
        /// <summary>
        /// The active translator; it stays null until Translate succeeds.
        /// </summary>
        private ILanguageParser Parser;

        #region 翻译接口实现

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public string Tr(string unit, string source)
        {
            if (Parser == null)
                return source;
            return Parser.Tr(unit, source);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取当前支持的语言
        /// </summary>
        public List<LangInfo> Languages
        {
            // Returns a fresh copy of the keys, so callers cannot change the registry through it.
            get { return new List<LangInfo>(this.languages_.Keys); }
        }

        #endregion

        #region 单件模式

        private static LanguageManager instance_;
        public static LanguageManager Instance
        {
            get
            {
                // Created lazily on first access, with the XML parser registered at that point, so
                // every later caller sees at least that parser.
                if (instance_ == null)
                {
                    instance_ = new LanguageManager();
                    // 注册默认解析器
                    instance_.RegisterParser(new XmlLanguageParser());
                }
                return instance_;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        private LanguageManager()
        {
            this.language_ = string.Empty;
            this.parsers_ = new List<ILanguageParser>();
            this.languages_ = new Dictionary<LangInfo, LangRes>();
        }

        #endregion

        #region 中英文切换

        private string language_;

        /// <summary>
        /// 注册语言文件解析器
        /// </summary>
        /// <param name="parser"></param>
        public void RegisterParser(ILanguageParser parser)
        {
            // Null parsers are ignored; the same parser can be added more than once.
            if (parser != null)
                this.parsers_.Add(parser);
        }

        /// <summary>
        /// 装载目录
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public int LoadDirectory(string dir)
        {
            int ret = 0;
            // Clears the languages found earlier but leaves the active Parser in place, so Tr
            // keeps using the last selected language until Translate is called again.
            this.languages_.Clear();
            DirectoryInfo info = new DirectoryInfo(dir);
            if (info != null && info.Exists)
            {
                // Every entry, subdirectories included, is passed to LoadResource, and only
                // entries that add a language are counted; a missing directory yields 0.
                FileSystemInfo[] items = info.GetFileSystemInfos();
                foreach (FileSystemInfo fsi in items)
                {
                    LangInfo language = this.LoadResource(fsi.FullName);
                    if (language != null)
                        ret++;
                }
            }
            return ret;
        }

        /// <summary>
        /// 装载语言文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public LangInfo LoadResource(string file)
        {
            // A parser that reports a language already in the dictionary, by its key comparison,
            // is passed over and the next parser is tried; returns null when no parser adds a new
            // language.
            foreach (ILanguageParser parser in this.parsers_)
            {
                LangInfo language = parser.GetLanguageType(file);
                if (language != null && !this.languages_.ContainsKey(language))
                {
                    this.languages_.Add(language, new LangRes(file, parser));
                    return language;
                }
            }
            return null;
        }

        /// <summary>
        /// 切换语言
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public bool Translate(string language)
        {
            // Asking for the name already held in language_ returns true without loading anything.
            if (this.language_ == language)
                return true;

            // 查找是否有指定语言
            LangInfo li = null;
            // Matching is by LangInfo.Name; when several entries share a name, the last one
            // enumerated wins.
            foreach (KeyValuePair<LangInfo, LangRes> kvp in this.languages_)
            {
                if (kvp.Key.Name == language)
                {
                    li = kvp.Key;
                }
            }

            if (li != null)
            {
                LangRes lr = this.languages_[li];
                // The file is parsed only now, when the language is selected, not when it was
                // found.
                lr.Parser.Load(lr.File);
                this.Parser = lr.Parser;
                // Handlers receive the new parser both as the sender and inside the event
                // arguments.
                if (Translated != null)
                    Translated.Invoke(lr.Parser, new TranslateEventArgs(lr.Parser));
                return true;
            }

            return false;
        }

        #endregion

        #region 翻译事件

        /// <summary>
        /// 翻译完成事件
        /// </summary>
        public event TranslateEventHandler Translated;

        #endregion
    }
}
