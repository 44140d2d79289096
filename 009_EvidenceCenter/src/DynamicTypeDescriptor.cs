/*
 * Supplies a property grid with a property list that subclasses can filter or extend, and with
 * display names read from the Terms resources. DynamicTypeDescriptor implements
 * ICustomTypeDescriptor, passing most members straight on to TypeDescriptor. GetProperties builds
 * one cached collection: it reflects the object's properties, runs them through the overridable
 * GetVisibleProperties, and wraps each result in a DynamicPropertyDescriptor. A
 * DynamicPropertyDescriptor either forwards to a wrapped descriptor or stands alone with a fixed
 * value that cannot be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvidenceCenter.Properties;

/// <summary>
///     Type descriptor, that provides ability to dynamically add/remove fields and attributes to/from populated type.
///     User should override method "GetVisibleProperties".
///     Please, don't add same named properties, because of property grid will show last element with that name only .
/// </summary>
public class DynamicTypeDescriptor : ICustomTypeDescriptor
{
    /// <summary>
    /// Cache filled by the first GetProperties call and returned unchanged after that, whatever
    /// attribute filter later calls pass.
    /// </summary>
    private PropertyDescriptorCollection dynamicProps;

    public string GetClassName()
    {
        // Passing true makes TypeDescriptor read the metadata of the type itself and skip this
        // ICustomTypeDescriptor implementation, so the call does not loop back into this class.
        return TypeDescriptor.GetClassName(this, true);
    }

    public AttributeCollection GetAttributes()
    {
        return TypeDescriptor.GetAttributes(this, true);
    }

    public string GetComponentName()
    {
        return TypeDescriptor.GetComponentName(this, true);
    }

    public TypeConverter GetConverter()
    {
        return TypeDescriptor.GetConverter(this, true);
    }

    public EventDescriptor GetDefaultEvent()
    {
        return TypeDescriptor.GetDefaultEvent(this, true);
    }

    public PropertyDescriptor GetDefaultProperty()
    {
        return TypeDescriptor.GetDefaultProperty(this, true);
    }

    public object GetEditor(Type editorBaseType)
    {
        return TypeDescriptor.GetEditor(this, editorBaseType, true);
    }

    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
        return TypeDescriptor.GetEvents(this, attributes, true);
    }

    public EventDescriptorCollection GetEvents()
    {
        return TypeDescriptor.GetEvents(this, true);
    }

    /// <summary>
    /// Receives every property found by reflection and returns the ones to expose. The default
    /// returns all of them unchanged.
    /// </summary>
    protected virtual IEnumerable<PropertyDescriptor> GetVisibleProperties(
        IEnumerable<PropertyDescriptor> propertiesBuildByTypeDescriptor)
    {
        return propertiesBuildByTypeDescriptor;
    }

    private void FillVisibleProperties(Attribute[] attributes)
    {
        // Only the first call builds the list, so a different attribute filter on a later call has
        // no effect.
        if (dynamicProps == null)
        {
            dynamicProps = new PropertyDescriptorCollection(null);
            // A null filter selects the overload that applies no attribute filtering.
            var targetTypePropertyDescriptors = attributes != null
                ? TypeDescriptor.GetProperties(this, attributes, true)
                : TypeDescriptor.GetProperties(this, true);
            foreach (var targetTypePropertyDescriptor in GetVisibleProperties(
                targetTypePropertyDescriptors.Cast<PropertyDescriptor>()))
            {
                // The LDisplayNameAttribute text is used when the attribute is present. Whichever
                // name is chosen also becomes the resource key prefix that
                // DynamicPropertyDescriptor.DisplayName looks up.
                var displayNameAttribute =
                    targetTypePropertyDescriptor.Attributes.OfType<LDisplayNameAttribute>().FirstOrDefault();
                dynamicProps.Add(new DynamicPropertyDescriptor(displayNameAttribute != null
                        ? displayNameAttribute.DisplayName
                        : targetTypePropertyDescriptor.DisplayName,
                    targetTypePropertyDescriptor));
            }
        }
    }

    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
        FillVisibleProperties(attributes);
        return dynamicProps;
    }
    public PropertyDescriptorCollection GetProperties()
    {
        FillVisibleProperties(null);
        return dynamicProps;
    }
    /// <summary>
    /// Property values are read from and written to this same instance.
    /// </summary>
    public object GetPropertyOwner(PropertyDescriptor pd)
    {
        return this;
    }
}

/// <summary>
///     Property descriptor, that provides ability to add/remove different field attributes such as name, type, readonly, and
///     so on
/// </summary>
public class DynamicPropertyDescriptor : PropertyDescriptor
{
    /// <summary>
    /// Null for the fixed-value constructor. Every member then falls back to the local fields
    /// below.
    /// </summary>
    private readonly PropertyDescriptor basePropertyDescriptor;
    private readonly string category;
    private readonly string displayName;
    private readonly string description;
    private readonly object value;

    /// <summary>
    /// The base constructor copies the wrapped descriptor's name and attributes.
    /// </summary>
    public DynamicPropertyDescriptor(string displayName, PropertyDescriptor basePropertyDescriptor)
        : base(basePropertyDescriptor)
    {
        this.basePropertyDescriptor = basePropertyDescriptor;
        this.displayName = displayName;
    }

    /// <summary>
    /// Creates a stand-alone entry that holds a constant value, is typed as string, is read-only
    /// and is not bound to any component.
    /// </summary>
    public DynamicPropertyDescriptor(string category, string displayName, string description, object value)
        : base(displayName, new Attribute[] { })
    {
        this.category = category;
        this.displayName = displayName;
        this.description = description;
        this.value = value;
    }

    public override bool CanResetValue(object component)
    {
        return basePropertyDescriptor != null && basePropertyDescriptor.CanResetValue(component);
    }
    public override Type ComponentType
    {
        get
        {
            if (basePropertyDescriptor != null)
            {
                return basePropertyDescriptor.ComponentType;
            }
            // A stand-alone entry belongs to no component type, so object is reported.
            return typeof(object);
        }
    }
    public override object GetValue(object component)
    {
        if (basePropertyDescriptor == null)
        {
            return value;
        }
        return basePropertyDescriptor.GetValue(component);
    }
    public override string Description
    {
        get
        {
            // A description equal to the display name is dropped. For example, if both are "Size",
            // null is returned so the grid shows no repeated text.
            string baseClassDescription = basePropertyDescriptor != null ? basePropertyDescriptor.Description : description;

            //suppress base class description if equals to this class. It's just description duplication.
            if (baseClassDescription != null && baseClassDescription.Equals(DisplayName))
            {
                return null;
            }
            return baseClassDescription;
        }
    }
    public override string Category
    {
        get
        {
            if (basePropertyDescriptor == null)
            {
                return category;
            }
            return basePropertyDescriptor.Category;
        }
    }
    public override string DisplayName
    {
        get
        {
            // For example, a stored name of "Path" gives the key "PathProperty". If Terms has no
            // such entry, GetString returns null and "Path" itself is shown.
            string resourceKey = string.Format("{0}Property", displayName);
            return Terms.ResourceManager.GetString(resourceKey) ?? displayName;
        }
    }
    public override bool IsReadOnly
    {
        get
        {
            // Stand-alone entries are always read-only, which fits SetValue ignoring them.
            return basePropertyDescriptor == null || basePropertyDescriptor.IsReadOnly;
        }
    }
    public override Type PropertyType
    {
        get
        {
            if (basePropertyDescriptor == null)
            {
                // A stand-alone entry reports string whatever the actual type of its stored value.
                return typeof(string);
            }
            return basePropertyDescriptor.PropertyType;
        }
    }
    public override void ResetValue(object component)
    {
        if (basePropertyDescriptor != null)
        {
            basePropertyDescriptor.ResetValue(component);
        }
    }
    public override bool ShouldSerializeValue(object component)
    {
        // Returning false means the grid never marks a value as changed from its default.
        return false;
    }
    public override void SetValue(object component, object value)
    {
        // Writes to stand-alone entries are silently ignored.
        if (basePropertyDescriptor != null)
        {
            basePropertyDescriptor.SetValue(component, value);
        }
    }
}
