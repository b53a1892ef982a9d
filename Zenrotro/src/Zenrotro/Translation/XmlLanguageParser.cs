/*
 * Reads XML language files whose root is a tr element. The root holds context elements, each with
 * a name attribute and item children that have source and tr attributes. GetLanguageType inspects
 * only the root's language and NSISLanguage attributes. Load keeps the parsed root, and Tr looks
 * up text against it.
 */
using System;
using System.Xml;

namespace Zenrotro.Translation
{
    internal class XmlLanguageParser : ILanguageParser, ITr
    {
        private XmlNode root_;

        public XmlLanguageParser()
        {
            this.root_ = null;
        }

        public bool Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, the document does not resolve external resources such
            // as a DTD while loading.
            doc.XmlResolver = null;
            doc.Load(file);
            XmlNode root = doc.DocumentElement;
            // If the root name is wrong, false is returned and any previously loaded root stays
            // active; errors from doc.Load propagate as exceptions.
            if (root != null && root.Name == "tr")
            {
                this.root_ = root;
                return true;
            }

            return false;
        }

        public string Tr(string unit, string source)
        {
            if (root_ == null || unit == string.Empty || source == string.Empty
                || unit == "" || !root_.HasChildNodes)
                return source;

            foreach (XmlNode context in root_.ChildNodes)
            {
                // A matching context with no children ends the search with the source text. A
                // matching context whose items all miss lets the search go on to later contexts
                // with the same name.
                if (context.LocalName == "context" && context.Attributes["name"].Value == unit)
                {
                    if (!context.HasChildNodes)
                        return source;
                    foreach (XmlNode item in context.ChildNodes)
                    {
                        if (item.LocalName == "item" && item.Attributes["source"].Value == source)
                            return item.Attributes["tr"].Value;
                    }
                }
            }
            return source;
        }

        public LangInfo GetLanguageType(string resource)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Unreadable or malformed files are reported as having no language instead of
            // throwing, so a directory scan skips them.
            try
            {
                doc.Load(resource);
            }
            catch (Exception)
            {
                return null;
            }
            XmlNode root = doc.DocumentElement;
            if (root != null)
            {
                XmlAttribute language = root.Attributes["language"];
                XmlAttribute nsisLanguage = root.Attributes["NSISLanguage"];
                if (language == null || nsisLanguage == null)
                    return null;
                LangInfo li = new LangInfo(language.Value, nsisLanguage.Value);
                return li;
            }

            return null;
        }
    }
}
