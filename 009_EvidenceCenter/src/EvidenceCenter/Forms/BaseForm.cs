using System;
using System.Windows.Forms;
using EvidenceCenter.Helpers;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Base of the program's dialogs. It restores the window placement stored under its container
    /// name and stores it again when the dialog closes.
    /// </summary>
    public class BaseForm : RadForm
    {
        private readonly string containerName;

        /// <summary>
        /// Placement is stored as plain BaseWindowOptions under containerName.
        /// </summary>
        public BaseForm(string containerName)
            : this(containerName, typeof(BaseWindowOptions))
        {
        }

        /// <summary>
        /// Placement is stored in an optionsType instance under the full type name; the type needs
        /// a public parameterless constructor.
        /// </summary>
        public BaseForm(Type optionsType)
            : this(optionsType.ToString(), optionsType)
        {
        }

        private BaseForm(string containerName, Type optionsType)
        {
            this.containerName = containerName;
            Options = OptionsSaver.LoadOptions(containerName, optionsType, false) as BaseWindowOptions;
            if (Options == null)
            {
                Options = (BaseWindowOptions)Activator.CreateInstance(optionsType);
                Options.IsDefault = true;
            }
            else
                Options.IsDefault = false;
            Load += OnLoad;
            FormClosing += OnFormClosing;
        }

        protected virtual BaseWindowOptions Options { get; set; }

        /// <summary>
        /// Copies control values into Options. Returns true when Options should be stored on close.
        /// </summary>
        protected virtual bool UpdateOptions()
        {
            return true;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Default options hold no saved placement, so the designer size and position are kept.
            if (Options == null || Options.IsDefault)
                return;
            BaseWindowOptions.LoadWindowSettings(Options, this);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (Options != null && UpdateOptions())
                OptionsSaver.StoreOptions(Options, this, containerName);
        }
    }
}
