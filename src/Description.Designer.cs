namespace DescriptionInterface
{
    partial class Description
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Arbre = new System.Windows.Forms.TreeView();
            this.b_Enregistrer = new System.Windows.Forms.Button();
            this.b_Refresh = new System.Windows.Forms.Button();
            this.b_Quitter = new System.Windows.Forms.Button();
            this.MenuSupprValider = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Suppr = new System.Windows.Forms.ToolStripMenuItem();
            this.valider = new System.Windows.Forms.ToolStripMenuItem();
            this.b_Reduire = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MenuSupprValider.SuspendLayout();
            this.SuspendLayout();
            // 
            // Arbre
            // 
            this.Arbre.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Arbre.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Arbre.Location = new System.Drawing.Point(1, 59);
            this.Arbre.Name = "Arbre";
            this.Arbre.Size = new System.Drawing.Size(801, 651);
            this.Arbre.TabIndex = 0;
            this.Arbre.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Arbre_AfterSelect);
            // 
            // b_Enregistrer
            // 
            this.b_Enregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_Enregistrer.Location = new System.Drawing.Point(441, 21);
            this.b_Enregistrer.Name = "b_Enregistrer";
            this.b_Enregistrer.Size = new System.Drawing.Size(117, 32);
            this.b_Enregistrer.TabIndex = 2;
            this.b_Enregistrer.Text = "Terminer";
            this.toolTip1.SetToolTip(this.b_Enregistrer, "Sauver le fichier de description puis poursuivre la définition de l\'assistance");
            this.b_Enregistrer.UseVisualStyleBackColor = true;
            this.b_Enregistrer.Click += new System.EventHandler(this.b_Enregistrer_Click);
            // 
            // b_Refresh
            // 
            this.b_Refresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_Refresh.Location = new System.Drawing.Point(191, 21);
            this.b_Refresh.Name = "b_Refresh";
            this.b_Refresh.Size = new System.Drawing.Size(119, 32);
            this.b_Refresh.TabIndex = 4;
            this.b_Refresh.Text = "Recharger";
            this.toolTip1.SetToolTip(this.b_Refresh, "Charger l\'arborescence des composants des applications ouvertes");
            this.b_Refresh.UseVisualStyleBackColor = true;
            this.b_Refresh.Click += new System.EventHandler(this.b_Refresh_Click);
            // 
            // b_Quitter
            // 
            this.b_Quitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_Quitter.Location = new System.Drawing.Point(566, 21);
            this.b_Quitter.Name = "b_Quitter";
            this.b_Quitter.Size = new System.Drawing.Size(117, 32);
            this.b_Quitter.TabIndex = 6;
            this.b_Quitter.Text = "Quitter";
            this.b_Quitter.UseVisualStyleBackColor = true;
            this.b_Quitter.Click += new System.EventHandler(this.b_Quitter_Click);
            // 
            // MenuSupprValider
            // 
            this.MenuSupprValider.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Suppr,
            this.valider});
            this.MenuSupprValider.Name = "MenuSupprValider";
            this.MenuSupprValider.Size = new System.Drawing.Size(213, 52);
            // 
            // Suppr
            // 
            this.Suppr.Name = "Suppr";
            this.Suppr.Size = new System.Drawing.Size(212, 24);
            this.Suppr.Text = "Supprimer ce noeud";
            this.Suppr.Click += new System.EventHandler(this.b_Supprimer_Click);
            // 
            // valider
            // 
            this.valider.Name = "valider";
            this.valider.Size = new System.Drawing.Size(212, 24);
            this.valider.Text = "Valider ce noeud";
            this.valider.Click += new System.EventHandler(this.valider_Click);
            // 
            // b_Reduire
            // 
            this.b_Reduire.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_Reduire.Location = new System.Drawing.Point(316, 21);
            this.b_Reduire.Name = "b_Reduire";
            this.b_Reduire.Size = new System.Drawing.Size(119, 32);
            this.b_Reduire.TabIndex = 5;
            this.b_Reduire.Text = "Réduire";
            this.toolTip1.SetToolTip(this.b_Reduire, "Réduire l\'arbre des composants aux noeuds validés");
            this.b_Reduire.UseVisualStyleBackColor = true;
            this.b_Reduire.Click += new System.EventHandler(this.b_Reduire_Click);
            // 
            // Description
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(807, 705);
            this.Controls.Add(this.b_Quitter);
            this.Controls.Add(this.b_Reduire);
            this.Controls.Add(this.b_Refresh);
            this.Controls.Add(this.b_Enregistrer);
            this.Controls.Add(this.Arbre);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Description";
            this.Text = "Editeur d\'assistance - extraction de l\'arborescence des composants";
            this.Load += new System.EventHandler(this.Description_Load);
            this.MenuSupprValider.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private  System.Windows.Forms.TreeView Arbre;
        private System.Windows.Forms.Button b_Enregistrer;
        private System.Windows.Forms.Button b_Refresh;
        private System.Windows.Forms.ContextMenuStrip MenuSupprValider;
        private System.Windows.Forms.ToolStripMenuItem Suppr;
        private System.Windows.Forms.ToolStripMenuItem valider;
        private System.Windows.Forms.Button b_Reduire;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button b_Quitter;
    }
}
