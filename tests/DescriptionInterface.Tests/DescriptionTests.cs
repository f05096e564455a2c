/*
 * Tests the Description form against a fake desktop: each test writes an XML desktop to a
 * temporary file, points UIA_DESKTOP at it, and builds and shows a new form. The form's private
 * tree, menu items, buttons and element list are reached through reflection, and its private
 * sauvegardeDansXml method is invoked to get the written XML. Tests drive the form the way a user
 * would, by selecting a tree node and then clicking a menu item or button, and check the node
 * texts and the XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DescriptionInterface.Tests
{
    public class DescriptionTests : IDisposable
    {
        /// <summary>
        /// The two Notepad windows share a name and class, so only their position tells them apart;
        /// the taskbar has content='false' and must not appear in the tree.
        /// </summary>
        private const string Bureau = @"<desktop>
  <element name='Sans titre - Bloc-notes' class='Notepad'>
    <element name='Application' class='MenuBar'>
      <element name='Fichier' class='MenuItem' />
    </element>
    <element name='Zone de texte' class='Edit' />
  </element>
  <element name='Sans titre - Bloc-notes' class='Notepad'>
    <element name='Format' class='MenuItem' />
  </element>
  <element name='Calculatrice' class='CalcFrame' />
  <element name='Barre des tâches' class='Shell_TrayWnd' content='false' />
</desktop>";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary file,
        /// which Dispose deletes.
        /// </summary>
        private readonly string fichier = Path.GetTempFileName();
        private readonly Description form;

        public DescriptionTests()
        {
            // The file must exist and UIA_DESKTOP must point to it before the form is built,
            // because the tree is already filled when a test first reads it.
            EcrireBureau(Bureau);
            Environment.SetEnvironmentVariable("UIA_DESKTOP", fichier);
            form = new Description();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(fichier);
        }

        private void EcrireBureau(string xml)
        {
            File.WriteAllText(fichier, xml);
        }

        /// <summary>
        /// If no private instance field has this name, GetField returns null and the call throws
        /// NullReferenceException.
        /// </summary>
        private T Champ<T>(string nom)
        {
            return (T)typeof(Description).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private TreeNode Interface
        {
            get { return Champ<TreeView>("Arbre").Nodes[0]; }
        }

        // Selects the node at the given path of indexes under "Interface" and clicks a menu item.
        private void Menu(string item, params int[] chemin)
        {
            TreeNode noeud = Interface;
            // Each index picks a child of the previous node; for example, Menu("valider", 0, 0)
            // selects the first Notepad's "[MenuBar] Application".
            foreach (int i in chemin)
                noeud = noeud.Nodes[i];
            Champ<TreeView>("Arbre").SelectedNode = noeud;
            Champ<ToolStripMenuItem>(item).PerformClick();
        }

        private static string[] Textes(TreeNode noeud)
        {
            return noeud.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        private XmlElement Xml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Interface");
            // The root is appended to the document only after the call, so the method fills a
            // detached element.
            typeof(Description).GetMethod("sauvegardeDansXml", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { doc, root, Champ<System.Collections.Generic.List<UiElement>>("arbreUIElements") });
            doc.AppendChild(root);
            return root;
        }

        [Fact]
        public void ChargementMontreLesFenetresDeContenuEtLeursComposants()
        {
            Assert.Equal("Interface", Interface.Text);
            // Node text is "[class] name"; there are three windows, not four, because the taskbar
            // is left out.
            Assert.Equal(new[] { "[Notepad] Sans titre - Bloc-notes", "[Notepad] Sans titre - Bloc-notes", "[CalcFrame] Calculatrice" },
                Textes(Interface));
            Assert.Equal(new[] { "[MenuBar] Application", "[Edit] Zone de texte" }, Textes(Interface.Nodes[0]));
            Assert.Equal(new[] { "[MenuItem] Fichier" }, Textes(Interface.Nodes[0].Nodes[0]));
            Assert.Equal(new[] { "[MenuItem] Format" }, Textes(Interface.Nodes[1]));
        }

        [Fact]
        public void RechargerMontreLeBureauActuelEtGardeLesNoeudsValides()
        {
            Menu("valider", 2);
            EcrireBureau(Bureau.Replace("</desktop>", "<element name='Paint' class='MSPaintApp' /></desktop>"));
            Champ<Button>("b_Refresh").PerformClick();

            // Reloading keeps the validated Calculatrice node first, then adds every content
            // window of the changed file, including Calculatrice again and the new Paint.
            Assert.Equal(new[] { "[CalcFrame] Calculatrice", "[Notepad] Sans titre - Bloc-notes", "[Notepad] Sans titre - Bloc-notes",
                "[CalcFrame] Calculatrice", "[MSPaintApp] Paint" }, Textes(Interface));
        }

        [Fact]
        public void ReduireNeGardeQueLesNoeudsValidesAvecLeurSousArbre()
        {
            Menu("valider", 0, 0);
            Menu("valider", 2);
            Champ<Button>("b_Reduire").PerformClick();

            // Only validated nodes stay at the top level, and Application keeps its child Fichier.
            Assert.Equal(new[] { "[MenuBar] Application", "[CalcFrame] Calculatrice" }, Textes(Interface));
            Assert.Equal(new[] { "[MenuItem] Fichier" }, Textes(Interface.Nodes[0]));
        }

        [Fact]
        public void ValiderUnComposantDeLaSecondeFenetreDeMemeNom()
        {
            Menu("valider", 1, 0);
            Champ<Button>("b_Reduire").PerformClick();

            Assert.Equal(new[] { "[MenuItem] Format" }, Textes(Interface));
            // The component validated under the second Notepad is written as a window of its own.
            XmlElement fenetre = (XmlElement)Xml().SelectSingleNode("fenetre");
            Assert.Equal("Format", fenetre.GetAttribute("texte"));
        }

        [Fact]
        public void TerminerEcritLesFenetresEtLeursComposantsEnXml()
        {
            XmlElement root = Xml();

            Assert.Equal(3, root.SelectNodes("fenetre").Count);
            XmlElement fichier = (XmlElement)root.SelectSingleNode("fenetre[1]/composant[1]/composant");
            Assert.Equal("MenuItem", fichier.GetAttribute("type"));
            Assert.Equal("Fichier", fichier.GetAttribute("texte"));
            string[] ids = root.SelectNodes("//@id").Cast<XmlAttribute>().Select(a => a.Value).ToArray();
            // Seven elements are in the tree: two Notepads, Application, Fichier, Zone de texte,
            // Format and Calculatrice. Each gets an id, and no two ids are equal.
            Assert.Equal(7, ids.Length);
            Assert.Equal(ids.Length, ids.Distinct().Count());
        }

        [Fact]
        public void SupprimerRetireLeNoeudDeLArbreEtDuXml()
        {
            Menu("Suppr", 0, 0, 0);
            Assert.Empty(Interface.Nodes[0].Nodes[0].Nodes);
            // Deleting must remove the node from both the tree and the element list that feeds the
            // XML, so the two stay in step.
            Assert.Equal(0, Xml().SelectNodes("//composant[@texte='Fichier']").Count);

            Menu("Suppr", 2);
            Assert.Equal(2, Interface.Nodes.Count);
            Assert.Equal(0, Xml().SelectNodes("fenetre[@texte='Calculatrice']").Count);
        }

        [Fact]
        public void QuitterFermeLeProgramme()
        {
            Champ<Button>("b_Quitter").PerformClick();

            // Either outcome counts as closing the program.
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}
