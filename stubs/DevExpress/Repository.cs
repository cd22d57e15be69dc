// Stand-in for DevExpress (DevExpress.XtraEditors.Repository and .Controls): the in-place editors
// that grid columns take; a RepositoryItemButtonEdit column shows as a button in the grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph, Delete, Combo }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs { }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress holds back change
        /// notifications between the two calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton> { new EditorButton() };
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick() { ButtonClick?.Invoke(this, new ButtonPressedEventArgs()); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit { }
}
