/*
 * Description attribute whose text comes from the enum-to-resource-key map Props; the constructor
 * stores the key and throws KeyNotFoundException for an unmapped enum value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities {
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Event), PublicAPI]
  public sealed class WinFormsDescriptionAttribute : DescriptionAttribute {
    public WinFormsDescriptionAttribute(WinFormsProperty property) : base(Props[property]) { }

    public override string Description {
      get {
        // The first successful lookup overwrites DescriptionValue with the localized text and sets
        // _replaced, so later reads return it directly; a failed lookup returns null and is
        // retried on the next read.
        if (_replaced) { return base.Description; }

        string value = FormsResources.GetResourceString(DescriptionValue);

        if (value != null) {
          _replaced        = true;
          DescriptionValue = value;
        }

        return value;
      }
    }

    static WinFormsDescriptionAttribute() {
      Props = new Dictionary<WinFormsProperty, string> {
        { WinFormsProperty.CheckBoxCheckedChanged, FormsResources.Description.CheckBoxCheckedChanged },
        { WinFormsProperty.ControlPadding,         FormsResources.Description.ControlPadding         }
      };
    }

    private              bool                              _replaced;
    private static readonly Dictionary<WinFormsProperty, string> Props;
  }
}
