/*
 * Attributes whose category and display name strings serve as keys into the Terms resources, so a
 * property grid shows the resource text instead of the key.
 */
using System;
using System.ComponentModel;
using EvidenceCenter.Properties;

// ReSharper disable once CheckNamespace

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class LCategoryAttribute : CategoryAttribute
{
    public LCategoryAttribute(string name) : base(name)
    {
    }
    protected override string GetLocalizedString(string value)
    {
        return Terms.ResourceManager.GetString(value);
    }
}

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class LDisplayNameAttribute : DisplayNameAttribute
{
    private bool localized;

    public LDisplayNameAttribute(string text) : base(text)
    {
        localized = false;
    }

    public override string DisplayName
    {
        get
        {
            // The flag makes the lookup run once, so later reads return the stored text rather
            // than using it as another key.
            if (!localized)
            {
                localized = true;
                DisplayNameValue = Terms.ResourceManager.GetString(DisplayNameValue);
            }
            return DisplayNameValue;
        }
    }
}
