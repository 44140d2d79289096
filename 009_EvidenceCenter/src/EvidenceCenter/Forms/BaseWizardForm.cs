using System;
using EvidenceCenter.Forms.Wizard;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Base of the program's wizards: the stateful wizard sheet, which restores and stores its
    /// window options under containerName.
    /// </summary>
    public class BaseWizardForm : StatefulWizardSheet
    {
        public BaseWizardForm(string containerName, Type optionsType)
            : base(containerName, optionsType)
        {
        }
    }
}
