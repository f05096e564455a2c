// Stand-in for Windows UI Automation (System.Windows.Automation in UIAutomationClient.dll), which
// Mono does not have. It holds only the members DescriptionInterface calls, and presents a desktop
// read from an XML file: the path in UIA_DESKTOP, else desktop.xml beside the program. Nested
// <element name="..." class="..."> are windows and their components; content="false" marks an
// element that is not a content element.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace System.Windows.Automation
{
    public enum TreeScope
    {
        Children = 2
    }

    public class AutomationProperty
    {
        internal readonly Func<AutomationElement, object> lire;

        internal AutomationProperty(Func<AutomationElement, object> lire)
        {
            this.lire = lire;
        }
    }

    public class Condition
    {
        public static readonly Condition TrueCondition = new Condition();

        internal virtual bool Accepte(AutomationElement element)
        {
            return true;
        }
    }

    public class PropertyCondition : Condition
    {
        private readonly AutomationProperty propriete;
        private readonly object valeur;

        public PropertyCondition(AutomationProperty property, object value)
        {
            propriete = property;
            valeur = value;
        }

        internal override bool Accepte(AutomationElement element)
        {
            return Equals(propriete.lire(element), valeur);
        }
    }

    public class AutomationElementCollection
    {
        private readonly List<AutomationElement> elements;

        internal AutomationElementCollection(List<AutomationElement> elements)
        {
            this.elements = elements;
        }

        public int Count
        {
            get { return elements.Count; }
        }

        public AutomationElement this[int index]
        {
            get { return elements[index]; }
        }
    }

    public class AutomationElement
    {
        /// <summary>
        /// The desktop, one element for the whole run; its children are read from the file anew on
        /// each FindAll.
        /// </summary>
        public static readonly AutomationElement RootElement = new AutomationElement(null, null);

        public static readonly AutomationProperty IsContentElementProperty =
            new AutomationProperty(e => e.noeud.GetAttribute("content") != "false");

        private readonly XmlElement noeud;
        internal readonly AutomationElement parent;

        private AutomationElement(XmlElement noeud, AutomationElement parent)
        {
            this.noeud = noeud;
            this.parent = parent;
        }

        public struct AutomationElementInformation
        {
            internal AutomationElementInformation(XmlElement noeud)
            {
                Name = noeud?.GetAttribute("name") ?? "";
                ClassName = noeud?.GetAttribute("class") ?? "";
            }

            public string Name { get; }
            public string ClassName { get; }
        }

        public AutomationElementInformation Current
        {
            get { return new AutomationElementInformation(noeud); }
        }

        // The file has no geometry: every point is on the desktop.
        public static AutomationElement FromPoint(Point pt)
        {
            return RootElement;
        }

        public AutomationElementCollection FindAll(TreeScope scope, Condition condition)
        {
            XmlElement source = noeud ?? LireBureau();
            List<AutomationElement> trouves = new List<AutomationElement>();
            foreach (XmlElement fils in source.SelectNodes("element"))
            {
                AutomationElement element = new AutomationElement(fils, this);
                if (condition.Accepte(element))
                    trouves.Add(element);
            }
            return new AutomationElementCollection(trouves);
        }

        private static XmlElement LireBureau()
        {
            string fichier = Environment.GetEnvironmentVariable("UIA_DESKTOP");
            if (string.IsNullOrEmpty(fichier))
                fichier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "desktop.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(fichier);
            return doc.DocumentElement;
        }
    }

    public sealed class TreeWalker
    {
        public static readonly TreeWalker ControlViewWalker = new TreeWalker();

        public AutomationElement GetParent(AutomationElement element)
        {
            return element.parent;
        }
    }
}
