/*
 * Event category attribute whose key is translated by GetLocalizedString through the Windows Forms
 * resource lookup, which yields null when the lookup fails.
 */
using System;
using System.ComponentModel;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
  [PublicAPI, AttributeUsage(AttributeTargets.Event)]
  public sealed class PropertyChangedCategoryAttribute : CategoryAttribute {
    public PropertyChangedCategoryAttribute() : base("CatPropertyChanged") { }

    protected override string GetLocalizedString(string value) { return FormsResources.GetResourceString(value); }
  }
}
