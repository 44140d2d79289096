/*
 * Base wizard page that keeps its settings in a BaseOptions object stored under a storage name.
 * The constructor that takes a name and a type loads the stored options at once and falls back to
 * a new default instance. SaveOptions stores them only when a subclass's UpdateOptions override
 * returns true. StatefulWizardSheet also calls UpdateOptions on created pages and stores their
 * options when it closes with OK.
 */
using Fennetor.IO;
using EvidenceCenter.Helpers;
using System;
using System.ComponentModel;
namespace EvidenceCenter.Forms.Wizard 
{
    public class StatefulInternalWizardPage 
        : global::Wizard.InternalWizardPage
    {
        private const string abstractMethodCallExceptionMessage = "Pure virtual call.";
        private string storageName;
        private Type optionsType;
        private IContainer components;

        public StatefulInternalWizardPage()
        {
            InitializeComponent();
        }
        public StatefulInternalWizardPage(string storageName, Type optionsType)
        {
            InitializeComponent();
            this.storageName = storageName;
            this.optionsType = optionsType;
            // Must come after the field assignments, since LoadOptions reads both fields.
            LoadOptions();
        }

        protected void LoadOptions()
        {
            ExceptionHelper.SafeLoggedHandler(()=> 
            {
                Options = OptionsSaver.LoadOptions(storageName, optionsType, false);
                if(Options == null)
                {
                    // Nothing was stored, so a fresh instance flagged as default is used.
                    Options = Default(optionsType);
                    return;
                }
                // Options loaded from storage are marked as not default, whatever flag they were
                // stored with.
                Options.IsDefault = false;
            });
        }
        protected virtual void SaveOptions()
        {
            ExceptionHelper.SafeLoggedHandler(()=> 
                {
                    if (UpdateOptions())
                    {
                        OptionsSaver.StoreContainerOptions(Options, false);
                    }
                });
        }

        /// <summary>
        /// The base throws, so any page that is saved through SaveOptions or by the sheet must
        /// override it. Returning false skips storing.
        /// </summary>
        internal virtual bool UpdateOptions()
        {
            throw new InvalidOperationException(abstractMethodCallExceptionMessage);
        }

        private BaseOptions Default(Type type)
        {
            // Calls the options type's one-argument constructor with true, so that type needs a
            // constructor accepting a single bool.
            object defaultInstance = type.InvokeMember(null,
                System.Reflection.BindingFlags.CreateInstance, null, null, 
                new object[]{true} // Need parameter to solve the method overloading mess
            );
            ((BaseOptions)defaultInstance).IsDefault = true;
            return (BaseOptions)defaultInstance;
        }
        public virtual BaseOptions Options { get; protected set; }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatefulInternalWizardPage));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StatefulInternalWizardPage";
            this.ResumeLayout(false);
        }
    }

}
