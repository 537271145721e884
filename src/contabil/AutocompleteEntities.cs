/*
 * Shows a text box with a drop-down list of entity captions that narrows as the user types. The
 * DataSource setter fills the list and keeps the full caption array as the base for filtering.
 * Typing filters the list, the Down key moves focus into it, and selection events copy the chosen
 * caption back into the text box. The list is shown or hidden by toggling Visible and its height,
 * so the auto-sized control grows and shrinks with it.
 */
using Domain.entity;
using Infra;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

namespace IxsaVan.contabil
{
    public class AutocompleteEntities : UserControl
    {
        private List<BasicEntity> dataSource;
        /// <summary>
        /// All captions from the last non-null DataSource, used as the starting set when the typed
        /// text has at most one character.
        /// </summary>
        private string[] captions;
        /// <summary>
        /// Set when the list loses focus, then cleared by the next selection change made while the
        /// text box is unfocused.
        /// </summary>
        private bool selectedByMouse;
        private System.ComponentModel.IContainer components;
        public ListBox Sugestions;
        public TextBox TextInput;
        public AutocompleteEntities()
        {
            InitializeComponent();
        }
        public List<BasicEntity> DataSource
        {
            get { return dataSource; }
            set
            {
                // Replaces the list items with the captions in source order; a null source leaves
                // the list empty and returns before captions is rebuilt.
                dataSource = value;
                Sugestions.Items.Clear();
                if (dataSource == null) return;
                captions = dataSource.Select(entity => entity.Caption).ToArray();
                this.Sugestions.Items.AddRange(captions);
            }
        }
        /// <summary>
        /// Height in pixels given to the list each time it is shown; hiding sets it to 0.
        /// </summary>
        private int sugestionsHeight = 134;
        public int SugestionsHeight
        {
            get { return sugestionsHeight; }
            set { sugestionsHeight = value; }
        }
        private void TextInput_TextChanged(object sender, System.EventArgs e)
        {
            // Text written by the list's selection handlers arrives while the text box is
            // unfocused, so it is not filtered again.
            if (!TextInput.Focused)
                return;
            // With two or more characters the current items are narrowed further, otherwise
            // filtering restarts from all captions; the match is a case-insensitive substring test
            // and results are sorted, so typing "a" then "ab" filters all captions for "A" and
            // then filters that result for "AB".
            var filteredItems = (TextInput.Text.Length > 1 ? Sugestions.Items.Cast<string>().ToArray() : this.captions).Where(item => item.ToUpper().Contains(TextInput.Text.ToUpper())).OrderBy(item => item).ToArray();
            this.Sugestions.Items.Clear();
            this.Sugestions.Items.AddRange(filteredItems);
            // When nothing matches, the list stays cleared and keeps whatever visibility it had.
            if (this.Sugestions.Items.Count == 0) return;
            this.Sugestions.Visible = true;
            this.Sugestions.Height = this.sugestionsHeight;
            this.Sugestions.SelectedIndex = 0;
        }
        private void TextInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers != Keys.None) return;
            if (e.KeyCode == Keys.Down)
            {
                if (this.Sugestions.Items.Count == 0) return;
                this.Sugestions.Visible = true;
                this.Sugestions.Height = this.sugestionsHeight;
                // With two or more items the second is preselected, with one item the first, and
                // focus then moves into the list.
                this.Sugestions.SelectedIndex = (this.Sugestions.Items.Count == 1) ? 0 : 1;
                this.Sugestions.Focus();
            }
        }
        private void TextInput_Leave(object sender, System.EventArgs e)
        {
            // Leaving the text box with the list open commits the highlighted caption; the list
            // stays visible only when focus has moved into it.
            if (this.Sugestions.Visible && this.Sugestions.SelectedIndex >= 0) this.TextInput.Text = this.Sugestions.SelectedItem as string;
            if (this.ActiveControl != this.Sugestions)
            {
                this.Sugestions.Height = 0;
                this.Sugestions.Visible = false;
            }
        }
        private void Sugestions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While the list has focus, each keyboard move copies the item into the text box.
            if (this.Sugestions.Focused) this.TextInput.Text = this.Sugestions.SelectedItem as string;
            if (selectedByMouse && !this.TextInput.Focused)
            {
                selectedByMouse = false;
                this.TextInput.Text = this.Sugestions.SelectedItem as string;
            }
        }
        private void Sugestions_Leave(object sender, System.EventArgs e)
        {
            this.selectedByMouse = true;
            this.Sugestions.Height = 0;
            this.Sugestions.Visible = false;
        }
        private void Sugestions_MouseClick(object sender, MouseEventArgs e)
        {
            this.Sugestions.Height = 0;
            this.Sugestions.Visible = false;
        }
        private void Sugestions_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
            {
                this.Sugestions.Height = 0;
                this.Sugestions.Visible = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.Sugestions = new ListBox();
            this.TextInput = new TextBox();
            this.SuspendLayout();
            this.Sugestions.FormattingEnabled = true;
            this.Sugestions.Location = new Point(0, 22);
            this.Sugestions.Name = "Sugestions";
            this.Sugestions.Size = new Size(428, 4);
            this.Sugestions.TabIndex = 48;
            this.Sugestions.TabStop = false;
            this.Sugestions.Visible = false;
            this.Sugestions.MouseClick += new MouseEventHandler(this.Sugestions_MouseClick);
            this.Sugestions.SelectedIndexChanged += new System.EventHandler(this.Sugestions_SelectedIndexChanged);
            this.Sugestions.KeyUp += new KeyEventHandler(this.Sugestions_KeyUp);
            this.Sugestions.Leave += new System.EventHandler(this.Sugestions_Leave);
            this.TextInput.Location = new Point(0, 0);
            this.TextInput.Name = "TextInput";
            this.TextInput.Size = new Size(428, 20);
            this.TextInput.TabIndex = 47;
            this.TextInput.TextChanged += new System.EventHandler(this.TextInput_TextChanged);
            this.TextInput.KeyUp += new KeyEventHandler(this.TextInput_KeyUp);
            this.TextInput.Leave += new System.EventHandler(this.TextInput_Leave);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.Sugestions);
            this.Controls.Add(this.TextInput);
            this.Name = "AutocompleteEntities";
            this.Size = new Size(431, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
