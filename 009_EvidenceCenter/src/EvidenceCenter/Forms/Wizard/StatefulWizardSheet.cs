/*
 * Wizard sheet that restores its window size, position and state from stored BaseWindowOptions and
 * saves them when it closes. The window options are stored on every close. Page options are
 * stored, and the sheet's own UpdateOptions is called, only when the dialog result is OK. When no
 * options are stored, a fresh default instance is created and the sheet is centred on its parent
 * instead.
 */
using System;
using System.Linq;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Forms.Wizard
{
    public class StatefulWizardSheet : global::Wizard.WizardSheet
    {
        private const string abstractMethodCallExceptionMessage = "Pure virtual call of UpdateOptions";
        private System.ComponentModel.IContainer components;

        public StatefulWizardSheet()
        {
            InitializeComponent();
        }

        public StatefulWizardSheet(string containerName, Type optionsType)
        {
            // Only this constructor attaches the handlers; the parameterless one neither loads nor
            // saves options.
            Load += OnLoad;
            FormClosing += OnFormClosing;

            // The as cast turns stored options of another type into null, which leads to the
            // default path.
            Options = OptionsSaver.LoadOptions(containerName, optionsType, false) as 
                global::BaseWindowOptions;
            if(Options == null)
            {
                Options = Default(optionsType);
                StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            }
            else
                Options.IsDefault = false;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Default options carry no saved geometry, so the designed size and the start position
            // stay in effect.
            if (Options.IsDefault)
                return;
            // Maximizing and size/positioning are ok for wizards...
            global::BaseWindowOptions.LoadWindowSettings(Options, this);
            global::BaseWindowOptions.LoadWindowState(Options, this);
        }

        protected virtual bool UpdateOptions()
        {
            throw new InvalidOperationException(abstractMethodCallExceptionMessage);
        }

        private static global::BaseWindowOptions Default(System.Type type)
        {
            // Uses the parameterless constructor; a type not derived from BaseWindowOptions yields
            // null Options.
            global::BaseWindowOptions defaultInstance = type.InvokeMember(null,
                      System.Reflection.BindingFlags.CreateInstance, null, null, new object[] { }) 
                    as global::BaseWindowOptions;
            if (defaultInstance == null)
                return null;
            defaultInstance.IsDefault = true;
            return defaultInstance;
        }

        protected virtual global::BaseWindowOptions Options { get; set; }

        protected void OnFormClosing(
            object sender,
            System.Windows.Forms.FormClosingEventArgs e)
        {
            // Window options are saved on every close, including Cancel.
            SaveWizardOptions();
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
                return;
            else
                SavePagesOptions();
            // Reached only with DialogResult.OK. The base implementation throws, so subclasses
            // built through this constructor must override it.
            UpdateOptions();
        }

        private void SavePagesOptions()
        {
            var pages = Pages.OfType<StatefulInternalWizardPage>();
            foreach (StatefulInternalWizardPage page in pages)
                if(page.Created && page.UpdateOptions())
                {
                    OptionsSaver.StoreContainerOptions(page.Options, false);
                }
        }

        public void SaveWizardOptions()
        {
            OptionsSaver.StoreOptions(Options, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatefulWizardSheet));
            this.SuspendLayout();
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "StatefulWizardSheet";
            this.ResumeLayout(false);
        }
    }
}
