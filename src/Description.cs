/*
 * Lets the user pick interface components from the live UI Automation tree of open windows and
 * save them as XML. chargerArbre wraps each top-level content window of the desktop in a
 * UiElement, and affichage mirrors arbreUIElements into the TreeView under an "Interface" node.
 * The context menu validates the selected node into arbreUIElementsValides or deletes it from both
 * the model and the view. Both actions find the element by climbing the TreeView to the node just
 * under "Interface" and matching its display text "[Type] Nom". Réduire rebuilds the list from
 * validated elements only, and Terminer writes arbreUIElements to a file and exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;

namespace DescriptionInterface
{
    public partial class Description : Form
    {
        private AutomationElement racine;
        /// <summary>
        /// Top-level elements shown under "Interface"; position i here matches the TreeView node at
        /// index i under that node, which both menu actions rely on.
        /// </summary>
        private List<UiElement> arbreUIElements;
        /// <summary>
        /// Shared counter giving each UiElement its Id; it is never reset, so ids keep rising
        /// across reloads while validated elements keep the ids they already had.
        /// </summary>
        public static int idCompt = 0;
        
        /// <summary>
        /// Initial folder of the save dialog, set from the first command-line argument by Program.
        /// </summary>
        public static string chemin;
        /// <summary>
        /// Elements the user validated; Contains checks by reference, so the same object is never
        /// added twice.
        /// </summary>
        public List<UiElement> arbreUIElementsValides;
        
        public Description()
        {
            InitializeComponent();
            arbreUIElements = new List<UiElement>();
            arbreUIElementsValides = new List<UiElement>();
            // Both menu items act on Arbre.SelectedNode, so the menu is bound to the tree.
            Arbre.ContextMenuStrip = MenuSupprValider;
        }

        private void Description_Load(object sender, EventArgs e)
        {
            // The model must be built before affichage reads it.
            chargerArbre();
            affichage();
        }

        private void ajouterNoeudsValides()
        {
            // Validated elements go in first, ahead of freshly scanned windows; a validated
            // sub-component lands here as a top-level entry.
            for (int i = 0; i < arbreUIElementsValides.Count; i++)
            {
                arbreUIElements.Add(arbreUIElementsValides[i]);
            }
        }

        private AutomationElement ElementFrom(System.Windows.Point pt)
        {
            return AutomationElement.FromPoint(pt);
        }

        // création de l'arbre avec le bureau
        private void chargerArbre()
        {
            // Clearing and then re-adding validated elements keeps them across reloads, so a
            // window can appear twice: once as its validated object and once as a new scan.
            arbreUIElements.Clear();
            ajouterNoeudsValides();
            racine = AutomationElement.RootElement;

            // Only direct children of the desktop that are content elements become top-level
            // entries; each UiElement captures its whole subtree in its constructor.
            AutomationElementCollection automationElements = racine.FindAll(TreeScope.Children,
                new PropertyCondition(AutomationElement.IsContentElementProperty, true));

            for (int i = 0; i < automationElements.Count; i++)
            {
                arbreUIElements.Add(new UiElement(automationElements[i]));
            }
        }

        // construit l'arbre graphiquement dans un treeview
        private void affichage()
        {
            // The view is rebuilt from scratch, so the selection is lost.
            Arbre.Nodes.Clear();
            TreeNode root = new TreeNode("Interface");
            Arbre.Nodes.Add(root);

            for (int i = 0; i < arbreUIElements.Count; i++)
            {
                UiElement elt = arbreUIElements[i];
                // The list holds no null entry, so root.Nodes[i] is the node just added.
                if (elt != null)
                {
                    // Node text is "[Type] Nom", the string every match compares against; it
                    // always starts with '[', so no element node reads "Interface".
                    string nomNode = "[" + elt.Type + "] " + elt.Nom;
                    root.Nodes.Add(new TreeNode(nomNode));
                    TreeNode treeNode = root.Nodes[i];
                    addNode(elt, treeNode);
                }
            }
        }

        // appel d'une méthode récursive pour ajouter tous les fils
        private void addNode(UiElement noeud, TreeNode inTreeNode)
        {
            // Depth-first: each child node is added and then filled before the next sibling;
            // Nodes[i] is the node just added because inTreeNode starts empty.
            List<UiElement> children = noeud.Child;
            for (int i = 0; i < children.Count; i++)
            {
                UiElement elt = children[i];
                string nomNode = "[" + elt.Type + "] " + elt.Nom;
                inTreeNode.Nodes.Add(new TreeNode(nomNode));
                TreeNode treeNode = inTreeNode.Nodes[i];
                addNode(elt, treeNode);
            }
        }

        // methode pour construire l'arbre en xml
        private void sauvegardeDansXml(XmlDocument doc, XmlNode parent, List<UiElement> _arbre)
        {
            // Top-level elements become fenetre elements with id, type and texte attributes, and
            // their descendants become nested composant elements through sauvegardeFilsDansXml.
            for (int i = 0; i < _arbre.Count(); i++)
            {
                var elt = _arbre[i];
                XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, "fenetre", null);

                XmlAttribute id = doc.CreateAttribute("id");
                XmlAttribute type = doc.CreateAttribute("type");
                XmlAttribute texte = doc.CreateAttribute("texte");
                texte.Value = elt.Nom;
                id.Value = elt.Id;
                type.Value = elt.Type;

                xmlNode.Attributes.Append(id);
                xmlNode.Attributes.Append(type);
                xmlNode.Attributes.Append(texte);
                
                sauvegardeFilsDansXml(doc, xmlNode, elt.Child);

                parent.AppendChild(xmlNode);
            }
        }

        // methode pour construire l'arbre en xml
        private void sauvegardeFilsDansXml(XmlDocument doc, XmlNode parent, List<UiElement> _arbre)
        {
            // Same layout as sauvegardeDansXml but under the name composant, recursing to any
            // depth; an element with an empty Child list gives an empty composant.
            for (int i = 0; i < _arbre.Count(); i++)
            {
                var elt = _arbre[i];
                XmlNode xmlNode = doc.CreateNode(XmlNodeType.Element, "composant", null);

                XmlAttribute id = doc.CreateAttribute("id");
                XmlAttribute type = doc.CreateAttribute("type");
                XmlAttribute texte = doc.CreateAttribute("texte");
                id.Value = elt.Id;
                type.Value = elt.Type;
                texte.Value = elt.Nom;

                xmlNode.Attributes.Append(id);
                xmlNode.Attributes.Append(type);
                xmlNode.Attributes.Append(texte);

                sauvegardeFilsDansXml(doc, xmlNode, elt.Child);

                parent.AppendChild(xmlNode);
            }
        }

        private void Arbre_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        // validation d'un noeud qui est dans l'arbre
        private bool validationDansArbre(string np, string name, List<UiElement> children)
        {
            // children holds the single top-level element above the selection; np is its text and
            // name is the selected node's text. When they are equal, the top-level element itself
            // was selected and is validated; otherwise its descendants are searched. For example,
            // selecting "[Button] OK" under "[Window] Main" fails the first test, matches np, and
            // the first "[Button] OK" found depth-first is added. Returns true if the element was
            // added or was already present.
            for (int i = 0; i < children.Count; i++)
            {
                UiElement fils = children[i];
                if (fils != null)
                {
                    var att = "[" + fils.Type + "] " + fils.Nom;
                    // Matching is by display text; the callers pass only the selected window, as
                    // several windows may share its type and name.
                    if (name.Equals(np) && name.Equals(att))
                    {
                        if (!arbreUIElementsValides.Contains(fils))
                            arbreUIElementsValides.Add(fils);
                        return true;
                    }
                    if (np.Equals(att))
                    {
                        // When several descendants share the text, the first in depth-first order
                        // is taken, which may not be the node clicked.
                        UiElement trouve = fils.validationFils(name);
                        if (trouve != null)
                        {
                            if (!arbreUIElementsValides.Contains(trouve))
                                arbreUIElementsValides.Add(trouve);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        // suppression d'un noeud qui est dans l'arbre
        private bool suppressionDansArbre(string np, string name, List<UiElement> children)
        {
            // Same matching as validationDansArbre: a selected top-level element is removed from
            // arbreUIElements, and a selected descendant is removed from its parent's Child list.
            // arbreUIElementsValides is left as is, so a validated element that is removed comes
            // back at the next Réduire or Recharger.
            for (int i = 0; i < children.Count; i++)
            {
                UiElement fils = children[i];
                if (fils != null)
                {
                    var att = "[" + fils.Type + "] " + fils.Nom;
                    if (name.Equals(np) && name.Equals(att))
                    {
                        arbreUIElements.Remove(fils);
                        return true;
                    }
                    if (np.Equals(att))
                        if (fils.suppressionFils(name))
                            return true;
                }
            }
            // False leaves the TreeView unchanged, because the caller removes the node only on
            // success.
            return false;
        }
        
        // supprimer un noeud de l'arbre
        private void b_Supprimer_Click(object sender, EventArgs e)
        {
            supprimerNoeud();
        }

        private void supprimerNoeud()
        {
            TreeNode selected = Arbre.SelectedNode;
            if (selected != null)
            {
                var selectedNode = selected;

                TreeNode parentNode = selectedNode.Parent;
                if (parentNode != null)
                {
                    // Climbs to the ancestor just below "Interface", whose Index is the position
                    // of its element in arbreUIElements; when the root itself is selected,
                    // parentNode is null and the root is used, with Index 0.
                    while (!parentNode.Text.Equals("Interface"))
                    {
                        selectedNode = parentNode;
                        parentNode = selectedNode.Parent;
                    }
                }

                var parent = selectedNode.Text;
                var name = selected.Text;

                // Skip and Take pass at most one element, or none when the index is past the end,
                // which returns false; the node is removed only after the model removal succeeds,
                // so the view and the list stay aligned.
                if (suppressionDansArbre(parent, name, arbreUIElements.Skip(selectedNode.Index).Take(1).ToList()))
                    selected.Remove();
            }
            else
            {
                MessageBox.Show("Aucun Noeud n'est Selectionné");
            }
        }

        // recharger l'arbre
        private void b_Refresh_Click(object sender, EventArgs e)
        {
            Arbre.Nodes.Clear();
            // Validated elements survive the reload because chargerArbre re-adds them first.
            chargerArbre();
            affichage();
        }

        // quitter
        private void b_Quitter_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        // enregistrer l'arbre créé
        private void b_Enregistrer_Click(object sender, EventArgs e)
        {
            FileDialog enreg = new System.Windows.Forms.SaveFileDialog();
            enreg.FileName = "DescriptionInterface";
            enreg.DefaultExt = "interface";
            enreg.InitialDirectory = chemin;

            XmlDocument doc = new XmlDocument();
            // The declaration is appended before the root, so it stays first in the saved file.
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(decl);

            if (enreg.ShowDialog() == DialogResult.OK)
            {

                XmlElement root = doc.CreateElement("Interface");
                // The whole current list is saved, not only validated elements; Réduire must be
                // used first to save just those.
                sauvegardeDansXml(doc, root, arbreUIElements);
                doc.AppendChild(root);
                doc.Save(enreg.FileName);
                Console.WriteLine(enreg.FileName);
            }
            enreg.Dispose();
            // The application exits once the dialog closes, whether the user saved or cancelled.
            Application.Exit();
        }
        
        // valider un noeud pour qu'il soit stocké et sauvegardé
        private void valider_Click(object sender, EventArgs e)
        {
            TreeNode selected = Arbre.SelectedNode;
            if (selected != null)
            {
                var selectedNode = selected;

                TreeNode parentNode = selectedNode.Parent;
                if (parentNode != null)
                {
                    // Same climb to the top-level ancestor as in supprimerNoeud.
                    while (!parentNode.Text.Equals("Interface"))
                    {
                        selectedNode = parentNode;
                        parentNode = selectedNode.Parent;
                    }
                }
                var parent = selectedNode.Text;
                var name = selected.Text;

                // The result is ignored, so a node that is not found gives no message.
                validationDansArbre(parent, name, arbreUIElements.Skip(selectedNode.Index).Take(1).ToList());
            }
            else
            {
                MessageBox.Show("Aucun Noeud n'est Selectionné");
            }
        }

        private void b_Reduire_Click(object sender, EventArgs e)
        {
            // Only validated elements remain, each as a top-level entry, so a validated button is
            // now shown and saved as a fenetre with its own subtree.
            arbreUIElements.Clear();
            ajouterNoeudsValides();
            affichage();
        }
    }
}
