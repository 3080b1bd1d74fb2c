using LanbeVo;
using LorvoMex;
using NorvaRel;
using ZALVITRO.Utilities;
using Torvivia.ClientExceptions;
using JetBrains.ReSharper.Annotations;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "TorviviaUser", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
  public sealed class TorviviaUser : TorviviaContent, IToolboxItem, INamedItem, IIdItem, IHasToolboxItem, IDataRowInfo
  {
    EmailSettings EmailSettingsField;
    bool ExportStampActionField;
    string LanguageField;
    long LeftContingentField;
    bool SQLInputSupportField;
    string UserNameField;
    UserState UserStateField;

    [DataMember(EmitDefaultValue = false)]
    public EmailSettings EmailSettings
    {
      get { return EmailSettingsField; }
      set { EmailSettingsField = value; }
    }

    [DataMember(EmitDefaultValue = false)]
    public bool ExportStampAction
    {
      get { return ExportStampActionField; }
      set { ExportStampActionField = value; }
    }

    [DataMember(IsRequired = true)]
    public string Language
    {
      get { return LanguageField; }
      set { LanguageField = value; }
    }

    [DataMember(IsRequired = true)]
    public long LeftContingent
    {
      get { return LeftContingentField; }
      set { LeftContingentField = value; }
    }

    [DataMember(EmitDefaultValue = false)]
    public bool SQLInputSupport
    {
      get { return SQLInputSupportField; }
      set { SQLInputSupportField = value; }
    }

    [DataMember(IsRequired = true)]
    public string UserName
    {
      get { return UserNameField; }
      set { UserNameField = value; }
    }

    [DataMember(IsRequired = true)]
    public UserState UserState
    {
      get { return UserStateField; }
      set { UserStateField = value; }
    }

    protected override void OnDeserialized()
    {
      base.OnDeserialized();

      if (Id == LogonDialog.AuthenticatedUserId)
        Program.CurrentCulture = CultureInfo.GetCultureInfo(LanguageField);

      Contacts.UpdateUser(this);
    }

    #region Properties

    internal override GarleVia.ContentType ContentType => GarleVia.ContentType.User;

    public override ClipboardItemType ClipboardItemType => ClipboardItemType.User;

    List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull]IContentSource contentSource)
    {
      List<ContentMenuDef> M = new List<ContentMenuDef>();

      switch (tab)
      {
        case ToolboxTab.Properties:
          if (Id == LogonDialog.AuthenticatedUserId)
          {
            M.Add(new ContentMenuDef("MenuItem.ChangePassword", MenuImage.Keyword, _ => ChangePassword(true)));
            M.Add(new ContentMenuDef("MenuItem.InvitationPIN", MenuImage.InvitationPin, _ => InvitationPin()));

            if (Program.PromotionCodesExists)
              M.Add(new ContentMenuDef("MenuItem.RedeemCoupon", MenuImage.Gift, _ => RedeemCoupon()));
          }
          else
          {
            M.Add(new ContentMenuDef("MenuItem.CreateGroup", MenuImage.Add, _ =>
            {
              EnumComboBoxValue<VersioningType> versioningType = new EnumComboBoxValue<VersioningType>(VersioningType.FourteenEditingDays)
                                                                   {
                                                                     Caption = ResourceStrings.Get("CreateGroupDialog.VersioningType.Caption")
                                                                   };

              EnumComboBoxValue<ArchiveType> archiveType = new EnumComboBoxValue<ArchiveType>(ArchiveType.Manual)
                                                             {
                                                               Caption = ResourceStrings.Get("CreateGroupDialog.ArchiveType.Caption")
                                                             };

              InputValue[] inputValues = {versioningType, archiveType};

              string newName;

              using (InputDialog dlg = new InputDialog(inputValues, InputDialog.InputType.SingleLineTextAndProps)
                       {
                         DialogTitle = ResourceStrings.Get("CreateGroupDialog.Title"),
                         Description = ResourceStrings.Get("CreateGroupDialog.Description"),
                         DialogHelpText = ResourceStrings.Get("CreateGroupDialog.HelpText"),
                         PropertiesLabel = ResourceStrings.Get("CreateGroupDialog.PropertiesLabel"),
                         Image = Images32.Group,
                         TextBoxMaxLength = 255,
                         OkAction = m =>
                                    {
                                      if (!string.IsNullOrWhiteSpace(m.TextBoxValue))
                                        return true;

                                      m.FocusTextBox();
                                      return false;
                                    }
                       })
              {
                if (dlg.ShowDialog() != DialogResult.OK)
                  return;

                newName = dlg.TextBoxValue.TrimToNull();
              }

              ArchiveSettings settings = new ArchiveSettings
                                           {
                                             ArchiveType = archiveType.SelectedValue,
                                             DateSettings = new DynamicDateSettings()
                                           };

              CreateNewGroupResponse resp = ServiceClient.TorviviaServiceClient.CreateNewGroup(new CreateNewGroupArg
                                                                                               {
                                                                                                 Name = newName,
                                                                                                 Editors = new[] {Id},
                                                                                                 ArchiveSettings = settings,
                                                                                                 VersioningType = versioningType.SelectedValue
                                                                                               });

              if (resp.Result != CreateNewGroupResult.Successfully)
              {
                new LogMessage($"Error: creating new group resulted '{resp.Result}' in '{Name}'.");
                TorviviaMessageBox.ShowError("Error." + resp.Result);

                return;
              }

              Tools.StartTask(() =>
                                {
                                  Groups.Instance.GetGroups(true);
                                  Program.MainForm.FillGroups();
                                  Contacts.Refresh();
                                  Program.MainForm.UpdateContacts();
                                }, false);

              Program.MainForm.Toolbox.Show(resp.Group);

              if (resp.Group != null && (archiveType.SelectedValue == ArchiveType.Automatic))
              {
                DateTimeDialog archiveDlg = new DateTimeDialog(resp.Group, settings.DateSettings, 0, ResourceStrings.Get("ArchiveSettings.Title"));

                if (archiveDlg.ShowDialog() != DialogResult.OK)
                  return;

                UpdateGroupArchiveResponse r = ServiceClient.TorviviaServiceClient.UpdateGroupArchive(new UpdateGroupArchiveArg
                                                                                                      {
                                                                                                        GroupId = resp.Group.Id,
                                                                                                        ArchiveSettings = new ArchiveSettings
                                                                                                                          {
                                                                                                                            ArchiveType = settings.ArchiveType,
                                                                                                                            DateSettings = archiveDlg.DateSettings
                                                                                                                          }
                                                                                                      });

                if (r.Result == UpdateGroupArchiveResult.Successfully)
                  return;

                TorviviaMessageBox.ShowError(r.Result.ToString());
              }
            }));

            if (!Dashboard.Instance.IsFavorite(Id))
            {
              M.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, new[]
                                                                              {
                                                                                new ContentMenuDef("MenuItem.Favorites", MenuImage.Favorite, SetAsFavorite)
                                                                              }));
            }

          }
          break;

        case ToolboxTab.UserEmailSettings:
          if (Id == LogonDialog.AuthenticatedUserId)
            M.Add(new ContentMenuDef("MenuItem.CheckUserEmailSettings", MenuImage.CheckMailAccount, _ => CheckUserEmailSettings()));

          break;
      }

      return M;
    }

    protected override Images16 GetDefaultImage16() => Images16.Contact;
    protected override Images32 GetDefaultImage32() => Images32.Contact;
    protected override Images48 GetDefaultImage48() => Images48.Contact;

    ImageBase GetOverlayImage(OverlaySize size)
    {
      switch (size)
      {
        case OverlaySize.Small:
          return UserState.ToImage16();

        case OverlaySize.Medium:
          return UserState.ToImage24();

        case OverlaySize.Large:
          return UserState.ToImage32();

        default:
          throw new NotSupportedValueException<OverlaySize>(size);
      }
    }

    protected override ImageOverlay[] GetOverlays(OverlaySize size, ContentAlignment? contentAlignment = default(ContentAlignment?)) => new[]
                                                                                                                                         {
                                                                                                                                           new ImageOverlay(GetOverlayImage(size), ContentAlignment.BottomRight)
                                                                                                                                         };

    #endregion

    internal static bool ChangePassword(bool cancelAllowed = false)
    {
      GetPasswordPolicyResponse response = ServiceClient.TorviviaServiceClient.GetPasswordPolicy(new GetPasswordPolicyArg());

      if (response.Result != GetPasswordPolicyResult.Successfully)
      {
        TorviviaMessageBox.ShowError("ChangePasswordDialog.Error.ErrorSettingPassword");
        
        return cancelAllowed;
      }

      string cancelButtonText = ResourceStrings.Get(cancelAllowed ? "ButtonText.Cancel" : "MainForm.MenuItemLogoff");

      PasswordPolicy policy = response.PasswordPolicy;

      SetPasswordArg spArg = new SetPasswordArg();

      while (true)
      {
        while (true)
        {
          using (InputDialog dlg = new InputDialog(InputDialog.InputType.Password)
                                     {
                                       DialogTitle = ResourceStrings.Get("ChangePasswordDialog.Current.Title"),
                                       Description = ResourceStrings.Get("ChangePasswordDialog.Current.Description"),
                                       DialogHelpText = ResourceStrings.Get("ChangePasswordDialog.Current.HelpText"),
                                       Image = Images32.Keyword,
                                       CancelButtonText = cancelButtonText
                                     })
          {
            if (dlg.ShowDialog() != DialogResult.OK)
              return cancelAllowed;

            spArg.OldPassword = dlg.TextBoxValue;

            if (spArg.OldPassword == LogonDialog.Password)
              break;

            TorviviaMessageBox.ShowError("ChangePasswordDialog.Current.Description");
          }
        }

        bool cancel;

        do
        {
          using (InputDialog dlg = new InputDialog(InputDialog.InputType.Password)
                                     {
                                       DialogTitle = ResourceStrings.Get("ChangePasswordDialog.New1.Title"),
                                       Description = ResourceStrings.Get("ChangePasswordDialog.New1.Description"),
                                       DialogHelpText = string.Format(ResourceStrings.Get("ChangePasswordDialog.New1.HelpText"), policy),
                                       Image = Images32.Keyword,
                                       CancelButtonText = cancelButtonText
                                     })
          {
            if (dlg.ShowDialog() != DialogResult.OK)
              return cancelAllowed;

            spArg.NewPassword = dlg.TextBoxValue;
          }

          cancel = false;

          while (true)
          {
            using (InputDialog dlg = new InputDialog(InputDialog.InputType.Password)
                                       {
                                         DialogTitle = ResourceStrings.Get("ChangePasswordDialog.New2.Title"),
                                         Description = ResourceStrings.Get("ChangePasswordDialog.New2.Description"),
                                         DialogHelpText = string.Format(ResourceStrings.Get("ChangePasswordDialog.New2.HelpText"), policy),
                                         Image = Images32.Keyword,
                                         CancelButtonText = ResourceStrings.Get("MenuItem.ChangePassword")
                                       })
            {
              if (dlg.ShowDialog() != DialogResult.OK)
              {
                cancel = true;

                break;
              }

              if (dlg.TextBoxValue == spArg.NewPassword)
                break;

              TorviviaMessageBox.ShowError("ChangePasswordDialog.NotValid");
            }
          }
        } while (cancel);

        SetPasswordResponse resp = ServiceClient.TorviviaServiceClient.SetPassword(spArg);

        switch (resp.Result)
        {
          case SetPasswordResult.Successfully:
            LogonDialog.Password = spArg.NewPassword;
            ServiceClient.ResetServiceClient();

            TorviviaMessageBox.ShowInfo("ChangePasswordDialog.Success", MessageBoxIcon.Asterisk);

            return true;

          case SetPasswordResult.NotMatchingPasswordPolicy:
            TorviviaMessageBox.ShowFormatedError("ChangePasswordDialog.Error." + resp.Result, policy);

            break;
            
          default:
            TorviviaMessageBox.ShowError("ChangePasswordDialog.Error." + resp.Result);

            break;
        }

        new LogMessage($"Error: setting password resulted '{resp.Result}' in '{nameof(TorviviaUser)}'.");
      }
    }

    static void InvitationPin()
    {
      string invitationPin;

      using (InputDialog dlg = new InputDialog(InputDialog.InputType.SingleLineText)
                               {
                                 DialogTitle = ResourceStrings.Get("DialogInvitationPIN.Title"),
                                 Description = ResourceStrings.Get("DialogInvitationPIN.Description"),
                                 DialogHelpText = ResourceStrings.Get("DialogInvitationPIN.HelpText"),
                                 Image = Images32.InvitationPin
                               })
      {
        if (dlg.ShowDialog() != DialogResult.OK)
          return;

        invitationPin = dlg.TextBoxValue.TrimToNull();
      }

      if (!invitationPin.IsInvitationPin())
      {
        TorviviaMessageBox.ShowError("RegistrationDialog.Message.InvalidInvitationPin");

        return;
      }

      AcceptInvitationResponse resp = ServiceClient.TorviviaServiceClient.AcceptInvitation(new AcceptInvitationArg
                                                                                           {
                                                                                             Pin = invitationPin
                                                                                           });

      if (resp.Result != AcceptInvitationResult.Successfully)
        TorviviaMessageBox.ShowError("Error." + resp.Result);
    }

    static void RedeemCoupon()
    {
      string coupon;

      using (InputDialog dlg = new InputDialog(InputDialog.InputType.SingleLineText)
                               {
                                 DialogTitle = ResourceStrings.Get("RedeemCouponDialog.Title"),
                                 Description = ResourceStrings.Get("RedeemCouponDialog.Description"),
                                 DialogHelpText = ResourceStrings.Get("RedeemCouponDialog.HelpText"),
                                 Image = Images32.Gift,
                                 OkAction = m =>
                                            {
                                              if (!string.IsNullOrWhiteSpace(m.TextBoxValue))
                                                return true;

                                              m.FocusTextBox();
                                              return false;
                                            }
                               })
      {
        if (dlg.ShowDialog() != DialogResult.OK)
          return;

        coupon = dlg.TextBoxValue;
      }

      RedeemCouponResponse resp = ServiceClient.TorviviaServiceClient.RedeemCoupon(new RedeemCouponArg
                                                                                   {
                                                                                     Coupon = coupon
                                                                                   });

      switch (resp.Result)
      {
        case RedeemCouponResult.Successfully:
          TorviviaMessageBox.ShowFormated("RedeemCouponDialog.Success", MessageBoxIcon.Asterisk, resp.NewCapacity.ToMBString(), resp.LeftContingent.ToMBString());

          TorviviaUser me = Contacts.Me;
          me.LeftContingentField = resp.LeftContingent;
          Program.MainForm.Toolbox.Update(me);
          break;

        case RedeemCouponResult.NotNecessary:
          TorviviaMessageBox.ShowFormated("RedeemCouponDialog.NotNecessary", MessageBoxIcon.Warning, resp.NewCapacity.ToMBString());
          break;

        case RedeemCouponResult.InvalidCoupon:
          TorviviaMessageBox.ShowError("RedeemCouponDialog.InvalidCoupon");
          break;

        default:
          new LogMessage($"Error: redeeming coupon resulted '{resp.Result}' in '{nameof(TorviviaUser)}'.");
          TorviviaMessageBox.ShowError("RedeemCouponDialog.Error");
          break;
      }
    }

    public static void CheckUserEmailSettings(bool successMessage = true) => Tools.StartTask(() =>
                                                                                             {
                                                                                               CheckUserEmailSettingsResponse resp = ServiceClient.TorviviaServiceClient.CheckUserEmailSettings(new CheckUserEmailSettingsArg());

                                                                                               Program.MainForm.Invoke((Action<CheckUserEmailSettingsResult>)(result =>
                                                                                                                                       {
                                                                                                                                         if (result == CheckUserEmailSettingsResult.Successfully)
                                                                                                                                         {
                                                                                                                                           if (successMessage)
                                                                                                                                             TorviviaMessageBox.ShowInfo("ErrorCheckingUserEmailSettings.Successfully", MessageBoxIcon.Asterisk);

                                                                                                                                           Program.MainForm.Toolbox.SetErrorPanelVisible(false, "Toolbox.CheckEmailSettingsError");
                                                                                                                                         }
                                                                                                                                         else
                                                                                                                                         {
                                                                                                                                           TorviviaMessageBox.ShowError("ErrorCheckingUserEmailSettings." + resp.Result);

                                                                                                                                           Program.MainForm.Toolbox.SetErrorPanelVisible(true, "Toolbox.CheckEmailSettingsError");
                                                                                                                                         }
                                                                                                                                       }), resp.Result);
                                                                                             }, false);

    #region Methods

    public override int GetHashCode()
    {
      return LanguageField.GetHashCode() ^
             LeftContingentField.GetHashCode() ^
             UserNameField.GetHashCode() ^
             UserStateField.GetHashCode() ^
             (EmailSettingsField?.GetHashCode() ?? 0);
    }

    public override bool Equals(object obj)
    {
      TorviviaUser o = obj as TorviviaUser;

      return (o != null) &&
             (ChangeDate == o.ChangeDate) &&
             (UserStateField == o.UserStateField) &&
             (LanguageField == o.LanguageField) &&
             (LeftContingentField == o.LeftContingentField) &&
             (UserNameField == o.UserNameField) &&
             EmailSettings.Equals(o.EmailSettingsField, EmailSettingsField);
    }

    protected override bool EqualsForToolbox(TorviviaContent other)
    {
      TorviviaUser user = other as TorviviaUser;

      return base.EqualsForToolbox(user) && Equals(other);
    }

    #endregion region

    #region IDataRowInfo Members

    public Control InfoControl => new PictureBox
                                    {
                                      Image = UserState == UserState.Offline ? null : UserState.ToImage16().Image,
                                      Size = new Size(16, 16)
                                    };

    public override string RowName => Cache.Names.GetSwitchedUsername(Id);

    #endregion
  }
}
