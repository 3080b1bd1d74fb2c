/*
 * Gives a property grid localized labels by implementing ICustomTypeDescriptor: most queries go
 * straight to TypeDescriptor, but property queries return every descriptor wrapped in a nested
 * class whose DisplayName and Description are looked up through ResourceStrings. Each of the two
 * property collections is built once per instance on first request and returned from a field
 * afterwards. Value access, reset and serialization checks pass through unchanged to the wrapped
 * descriptors.
 */
using System;
using System.ComponentModel;
using System.Linq;
using LorvoMex;


namespace Torvivia.WindowsClient
{
  /// <summary>
  /// Class that can be used as a property grid item source is support of localized display name and description for individual properties
  /// </summary>
  /// <remarks>
  /// Note that DisplayName, Description attributes must be specified for the class properties via .resx files.
  /// Hence adopted https://msdn.microsoft.com/en-us/library/aa302338.aspx ( http://www.codeproject.com/Articles/352237/Localize-Entire-Property-Grid-transparent-and-seaml )
  /// </remarks>
// ReSharper disable once CheckNamespace
  public class LocalizedPropertiesObject : ICustomTypeDescriptor
  {
    /// <summary>
    /// Filled lazily by GetProperties() and never cleared afterwards.
    /// </summary>
    private PropertyDescriptorCollection _globalizedProps;
    /// <summary>
    /// Filled by the first GetProperties(Attribute[]) call; later calls return this same
    /// collection.
    /// </summary>
    private PropertyDescriptorCollection _globalizedPropsWithAttribute;

    public AttributeCollection GetAttributes()
    {
      // Passing true makes TypeDescriptor skip this class's own ICustomTypeDescriptor members, so
      // these calls do not recurse back into this object.
      return TypeDescriptor.GetAttributes(this, true);
    }

    public string GetClassName()
    {
      return TypeDescriptor.GetClassName(this, true);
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

    public EventDescriptorCollection GetEvents()
    {
      return TypeDescriptor.GetEvents(this, true);
    }

    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
      return TypeDescriptor.GetEvents(this, attributes, true);
    }

    public PropertyDescriptorCollection GetProperties()
    {
      // Wraps every reflected property descriptor; the grid sees wrapped ones only.
      return _globalizedProps ?? (_globalizedProps = new PropertyDescriptorCollection(TypeDescriptor.GetProperties(this, true)
        .Cast<PropertyDescriptor>()
        .Select(pd => new LocalizedPropertyDescriptor(pd))
        .ToArray()));
    }

    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      return _globalizedPropsWithAttribute ?? (_globalizedPropsWithAttribute = new PropertyDescriptorCollection(
        TypeDescriptor.GetProperties(this, attributes, true)
          .Cast<PropertyDescriptor>()
          .Select(pd => new LocalizedPropertyDescriptor(pd))
          .ToArray()));
    }

    public object GetPropertyOwner(PropertyDescriptor pd)
    {
      // Every property belongs to this instance, so the grid reads and writes values on it
      // directly.
      return this;
    }

    /// <summary>
    /// Changes only the displayed text; values and metadata come from the wrapped descriptor.
    /// </summary>
    class LocalizedPropertyDescriptor : PropertyDescriptor
    {
      private readonly PropertyDescriptor _propertyDescriptor;

      public LocalizedPropertyDescriptor(PropertyDescriptor propertyDescriptor) : base(propertyDescriptor)
      {
        _propertyDescriptor = propertyDescriptor;
      }

      public override string DisplayName
      {
        get
        {
          // With a DisplayNameAttribute its text is the resource key; otherwise the key is type
          // name, dot, property name, e.g. "VisualStampAppearance.BorderColor" for that class's
          // BorderColor.
          return ResourceStrings.Get((_propertyDescriptor.Attributes.OfType<DisplayNameAttribute>().Any() ? _propertyDescriptor.DisplayName : _propertyDescriptor.ComponentType.Name + '.' + _propertyDescriptor.Name));
        }
      }

      public override string Description
      {
        get
        {
          string extendedDescription = _propertyDescriptor.Description;

          // A non-empty description is treated as a resource key; null or empty is returned
          // unchanged.
          return !string.IsNullOrEmpty(extendedDescription) ? ResourceStrings.Get(extendedDescription) : extendedDescription;
        }
      }

      /// <summary>
      /// The remaining members pass straight through to the wrapped descriptor.
      /// </summary>
      public override bool CanResetValue(object component)
      {
        return _propertyDescriptor.CanResetValue(component);
      }

      public override void ResetValue(object component)
      {
        _propertyDescriptor.ResetValue(component);
      }

      public override object GetValue(object component)
      {
        return _propertyDescriptor.GetValue(component);
      }

      public override void SetValue(object component, object value)
      {
        _propertyDescriptor.SetValue(component, value);
      }

      public override bool ShouldSerializeValue(object component)
      {
        return _propertyDescriptor.ShouldSerializeValue(component);
      }

      public override Type ComponentType
      {
        get { return _propertyDescriptor.ComponentType; }
      }

      public override bool IsReadOnly
      {
        get { return _propertyDescriptor.IsReadOnly; }
      }

      public override Type PropertyType
      {
        get { return _propertyDescriptor.PropertyType; }
      }
    }
  }
}
