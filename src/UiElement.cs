/*
 * Wraps a UI Automation element and eagerly copies its whole subtree. The constructor reads the
 * element's children and builds a UiElement for each through addFils, which links each one back
 * through Parent. Each node gets an Id from the shared Description.idCompt counter, plus its name
 * and class name. The recursive searches compare the display text "[Type] Nom" against descendants
 * depth-first and act on the first match.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;

namespace DescriptionInterface
{
    public class UiElement
    {
        private string id;
        private AutomationElement element;
        private UiElement parent; 
        private List<UiElement> child;
        private string nom;
        private string type;
        
        public UiElement(AutomationElement element)
        {
            // With a null element nothing is set, so Id, Nom, Type and Child all stay null.
            if(element != null)
            {
                // TrueCondition applies no filter, so every child returned is kept.
                AutomationElementCollection children = element.FindAll(TreeScope.Children, Condition.TrueCondition);

                // The Id is taken before addFils runs, so ids follow preorder: a window gets 0,
                // its first child 1, that child's child 2, and the window's second child 3.
                this.Id = System.Convert.ToString(Description.idCompt);
                Description.idCompt++;

                this.element = element;
                try
                {
                    // Only InvalidCastException falls back to "inconnu"; other errors here, and
                    // any from ClassName below, propagate to the caller.
                    this.nom = element.Current.Name;
                }
                catch(System.InvalidCastException)
                {
                    this.nom = "inconnu";
                }
            
                this.type = element.Current.ClassName;
                this.child = new List<UiElement>();

                addFils(children);
            }
        }

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public AutomationElement Element
        {
            get { return element; }
            set { this.element = value; }
        }
        public string Type
        {
            get { return type; }
            set { this.type = value; }
        }
        public string Nom
        {
            get { return nom; }
            set { this.nom = value; }
        }
        public List<UiElement> Child
        {
            get { return child; }
            set { this.child = value; }
        }
        public UiElement Parent
        {
            get { return parent; }
            set {this.parent = value; }
        }

        // méthode qui ajoute à un noeud chacun de ses fils
        public void addFils(AutomationElementCollection children)
        {
            for (int i = 0; i < children.Count; i++)
            {
                // Null entries are skipped, so Child holds no null, which addNode relies on when
                // indexing tree nodes.
                if (children[i] != null)
                {
                    UiElement node = new UiElement(children[i]);
                    node.Parent = this;
                    this.child.Add(node);
                }
            }
        }

        // méthode pour récupérer la fenetre-mère d'un élément de l'arbre
        private AutomationElement GetFenetreParent()
        {
            
            TreeWalker walker = TreeWalker.ControlViewWalker;

            AutomationElement root = this.Element;
            AutomationElement tmp = this.Element; //le noeud depuis lequel on se lance

            if(root == AutomationElement.RootElement)//on est sur le bureau
                return tmp;

            while(tmp != AutomationElement.RootElement) {
                AutomationElement parent = walker.GetParent(tmp); //on parcourt

                if (parent == AutomationElement.RootElement) //si le parent et le bureau alors on retourne le parent
                    break;

                tmp = parent; //sinon on continue

            }

            return tmp;
        }

        // méthode pour valider un sous noeud pour l'inclure dans l'arbre
        public UiElement validationFils(string nom)
        {
            // Searches descendants only, not this element, in preorder: each child is tested, then
            // its subtree, before the next sibling. For children A (with child B) and C, a search
            // for C's text checks A, B, then C. Returns null when nothing matches, including when
            // Child is empty.
            if (this.Child.Count > 0)
            {
                for (int i = 0; i < child.Count; i++)
                {
                    UiElement elt = child[i];
                    string chaine = "[" + elt.Type + "] " + elt.Nom;

                    if (nom.Equals(chaine))
                    {
                        return elt;
                    }
                    UiElement trouve = elt.validationFils(nom);
                    if (trouve != null)
                    {
                        return trouve;
                    }
                }
            }
            return null;
        }

        // méthode pour supprimer un sous noeud pour l'exclure de l'arbre
        public bool suppressionFils(string nom)
        {
            // Same preorder search as validationFils; the first match is removed from its own
            // parent's Child list, and the immediate return stops the loop over the changed list.
            // Other elements with the same text stay.
            if (this.Child.Count > 0)
            {
                for (int i = 0; i < child.Count; i++)
                {
                    UiElement elt = child[i];
                    string chaine = "["+elt.Type+"] "+elt.Nom;

                    if (nom.Equals(chaine))
                    {
                        this.Child.Remove(elt);
                        return true;
                    }
                    if (elt.suppressionFils(nom))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }                    
}
