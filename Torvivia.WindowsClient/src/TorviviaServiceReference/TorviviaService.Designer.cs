using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using ZALVITRO.Utilities;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyDefinitionReferences", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public class PropertyDefinitionReferences : ConditionReferences {
        
        private bool ArchiveSettingsOfGroupField;
        
        private System.Nullable<long> ArchivedContentField;
        
        private System.Guid[] FieldIdsField;
        
        private System.Nullable<long> NonArchivedContentField;
        
        private System.Collections.Generic.Dictionary<System.Guid, StampToFieldReferenceType> StampReferencesField;

        public override bool IsEmpty
            => base.IsEmpty && !ArchiveSettingsOfGroup && ArchivedContent.GetValueOrDefault() == 0 && NonArchivedContent.GetValueOrDefault() == 0 &&
               FieldIds.IsNullOrEmpty() && StampReferences.IsNullOrEmpty();
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool ArchiveSettingsOfGroup {
            get {
                return this.ArchiveSettingsOfGroupField;
            }
            set {
                this.ArchiveSettingsOfGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<long> ArchivedContent {
            get {
                return this.ArchivedContentField;
            }
            set {
                this.ArchivedContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] FieldIds {
            get {
                return this.FieldIdsField;
            }
            set {
                this.FieldIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<long> NonArchivedContent {
            get {
                return this.NonArchivedContentField;
            }
            set {
                this.NonArchivedContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.Generic.Dictionary<System.Guid, StampToFieldReferenceType> StampReferences {
            get {
                return this.StampReferencesField;
            }
            set {
                this.StampReferencesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyGroup", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public class PropertyGroup : IToolboxItem, INamedItem, IIdItem, IHasToolboxItem, System.Runtime.Serialization.IExtensibleDataObject
    {

		public System.Collections.Generic.Dictionary<System.Guid, PropDefInputSupportSetting> PropDefSettings;

		#region *** Constructor ****

		public PropertyGroup(Guid groupId)
		{
			GroupId = groupId;
		}

		#endregion

		#region *** Properties ***

		public bool IsDefault => Id.IsEmpty();

		#endregion

		#region *** Methods ***

		private bool EqualsForToolbox(PropertyGroup other)
		{
			if (other == null)
				return false;

			return IdField == other.IdField && CaptionField == other.CaptionField && OpenField == other.OpenField;
		}

		private void Save()
		{
			if (IsDefault)
				return;

			PropertyGroup propGroup = Program.MainForm.Toolbox.GetPropertyGroup(Id);

			if (propGroup == null)
				return;

			Tools.StartTask(
				() =>
					{
						UpdateInputSupportSettingsResponse response = ServiceClient.TorviviaServiceClient.UpdateInputSupportSettings(new UpdateInputSupportSettingsArg
						{
							PropGroupId = propGroup.Id,
							InputSupportType = propGroup.InputSupportType,
							SQLConnectionString = propGroup.SQLConnectionString,
                            PropDefSettings = propGroup.PropDefSettings
						});

						if (response.Result == UpdateInputSupportSettingsResult.Successfully)
						{
							Cache.PropertyDefinitions.RemoveByGroup(propGroup.Id);
							GroupControl.ClearStamps(propGroup.GroupId);
						}
                        else
                        {
                          TorviviaMessageBox.ShowError("UpdateInputSupportSettingsResult." + response.Result);
                        }
					});
        }

		private void Delete()
		{
			if (IsDefault || TorviviaMessageBox.ShowQuestion("PropGroup.DeleteQuestion", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

			Tools.StartTask(() =>
				{
					ServiceClient.TorviviaServiceClient.RemovePropertyGroup(new RemovePropertyGroupArg { PropGroupId = Id });
					Program.MainForm.Toolbox.Show(Groups.Instance.TryGetGroup(GroupId));
					GroupControl.UpdateStampTree(GroupId);
				});
		}

		#endregion

		#region *** IToolboxItem Members ***

		public Images16 Image16()
		{
			return Images16.Properties;
		}

		public Images32 Image32(bool withOverlay = false)
		{
			return Images32.Properties;
		}

		string INamedItem.Name => CaptionField;

		IToolboxItem IHasToolboxItem.ToolboxItem => this;

		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			List<ContentMenuDef> contentMenus = new List<ContentMenuDef>();

			if (!Groups.Instance.IsDesigner(GroupId))
			    return contentMenus;
			    
			switch (tab)
			{
				case ToolboxTab.Properties:
					ContentMenuDef[] addMenu =
						{
							new ContentMenuDef("MenuItem.AddNewSingleLineTextPropDef", MenuImage.Properties, (content) =>
								{
									SingleLineTextPropDef propDef = new SingleLineTextPropDef
									{
										GroupId = GroupId,
										PropGroupId = Id,
										UserInput = true
									};

									if (PropDefProperty.OpenPropDefInputDialog(propDef,
										LorvoMex.ResourceStrings.Get("NewTextFieldDialog.Title"),
										LorvoMex.ResourceStrings.Get("NewTextFieldDialog.HelpText"),
										false) != true)
                  {
                    return;
                  }
                    
									AddPropertyDefinitionResponse response = Program.MainForm.AddMessagePredicate(
										ItemMessageType.PropDefsChanged,
										GroupId,
										null,
										delegate
										{
											return ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg { PropertyDefinition = propDef });
										},
										AddPropertyDefinitionResult.Successfully);
									
									switch (response.Result)
									{
										case AddPropertyDefinitionResult.Successfully:
											GroupControl.UpdateStampTree(GroupId);
											break;
										case AddPropertyDefinitionResult.FieldAlreadyExists:
											TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Hand);
											break;
										default:
											throw new Torvivia.ClientExceptions.TorviviaClientException($"Error adding property definition: {response.Result} in {ToString()}.", true);
									}
								}),
							new ContentMenuDef("MenuItem.AddNewDateTimePropDef", MenuImage.Properties, (content) =>
								{
									DateTimePropDef propDef = new DateTimePropDef
									{
										GroupId = GroupId,
										PropGroupId = Id,
										UserInput = true
									};

                  if (PropDefProperty.OpenPropDefInputDialog(propDef,
										LorvoMex.ResourceStrings.Get("NewDateFieldDialog.Title"),
										LorvoMex.ResourceStrings.Get("NewDateFieldDialog.HelpText"),
										false) != true)
                  {
                    return;
                  }

                  AddPropertyDefinitionResponse response = Program.MainForm.AddMessagePredicate(
										ItemMessageType.PropDefsChanged,
										GroupId,
										null,
										delegate
										{
											return ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg { PropertyDefinition = propDef });
										},
										AddPropertyDefinitionResult.Successfully);
									
									switch (response.Result)
									{
										case AddPropertyDefinitionResult.Successfully:
											GroupControl.UpdateStampTree(GroupId);
											break;
										case AddPropertyDefinitionResult.FieldAlreadyExists:
											TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Hand);
											break;
										default:
											throw new Torvivia.ClientExceptions.TorviviaClientException($"Error adding property definition: {response.Result} in {ToString()}.", true);
									}
								}),
							new ContentMenuDef("MenuItem.AddNewLongPropDef", MenuImage.Properties, (content) =>
								{
									LongPropDef propDef = new LongPropDef
									{
										GroupId = GroupId,
										PropGroupId = Id,
										UserInput = true
									};

                  if (PropDefProperty.OpenPropDefInputDialog(propDef,
										LorvoMex.ResourceStrings.Get("NewLongFieldDialog.Title"),
										LorvoMex.ResourceStrings.Get("NewLongFieldDialog.HelpText"),
										false) != true)
                  {
                    return;
                  }

                  AddPropertyDefinitionResponse response = Program.MainForm.AddMessagePredicate(
										ItemMessageType.PropDefsChanged,
										GroupId,
										null,
										delegate
										{
											return ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg { PropertyDefinition = propDef });
										},
										AddPropertyDefinitionResult.Successfully);
									
									switch (response.Result)
									{
										case AddPropertyDefinitionResult.Successfully:
											GroupControl.UpdateStampTree(GroupId);
											break;
										case AddPropertyDefinitionResult.FieldAlreadyExists:
											TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Hand);
											break;
										default:
											throw new Torvivia.ClientExceptions.TorviviaClientException($"Error adding property definition: {response.Result} in {ToString()}.", true);
									}
								}),
							new ContentMenuDef("MenuItem.AddNewCounterPropDef", MenuImage.Properties, (content) =>
								{
									CounterPropDef propDef = new CounterPropDef
									{
										GroupId = GroupId,
										PropGroupId = Id
									};

                  if (PropDefProperty.OpenPropDefInputDialog(propDef,
										LorvoMex.ResourceStrings.Get("NewCounterFieldDialog.Title"),
										LorvoMex.ResourceStrings.Get("NewCounterFieldDialog.HelpText"),
										false) != true)
                  {
                    return;
                  }

                  AddPropertyDefinitionResponse response = Program.MainForm.AddMessagePredicate(
										ItemMessageType.PropDefsChanged,
										GroupId,
										null,
										delegate
										{
											return ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg { PropertyDefinition = propDef });
										},
										AddPropertyDefinitionResult.Successfully);
									
									switch (response.Result)
									{
										case AddPropertyDefinitionResult.Successfully:
											GroupControl.UpdateStampTree(GroupId);
											break;
										case AddPropertyDefinitionResult.FieldAlreadyExists:
											TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Hand);
											break;
										default:
											var torviviaClientException = new Torvivia.ClientExceptions.TorviviaClientException($"Error adding property definition: {response.Result} in {ToString()}.", true);

											TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingField");
											break;
									}
								}),
							new ContentMenuDef("MenuItem.AddNewSelectionPropDef", MenuImage.Properties, (content) =>
								{
									SelectionPropDef propDef = new SelectionPropDef
									{
										GroupId = GroupId,
										PropGroupId = Id,
										UserInput = true
									};

                  bool retry = true;
                                                                        
									while (retry)
									{
										try
										{
                      if (PropDefProperty.OpenPropDefInputDialog(propDef,
												LorvoMex.ResourceStrings.Get("NewSelectionFieldDialog.Title"),
												LorvoMex.ResourceStrings.Get("NewSelectionFieldDialog.HelpText"),
												false) == true)
                      {
												AddPropertyDefinitionResponse result = ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg { PropertyDefinition = propDef });

                        if (result.Result != AddPropertyDefinitionResult.Successfully)
                        {
                          if (result.Result == AddPropertyDefinitionResult.FieldAlreadyExists)
                              TorviviaMessageBox
                                  .Show("Error.FieldAlreadyExists");

                          throw new Torvivia.ClientExceptions.TorviviaClientException($"Error adding property definition: {result.Result} in {ToString()}.", true);
                        }

                        retry = false;

                        GroupControl.UpdateStampTree(GroupId);
                      }
                      else
                        retry = false;
										}
										catch
										{
											retry = true;
										}
									}
								})
						};

					contentMenus.Add(new ContentMenuDef("MenuItem.AddPropertyDefinition", MenuImage.Add, addMenu));

					if (!IsDefault)
						contentMenus.Add(new ContentMenuDef("MenuItem.DeleteFieldGroup", MenuImage.DeleteFinally,
							(content) => Delete()));

					break;

				case ToolboxTab.InputSupport:
					contentMenus.Add(new ContentMenuDef("MenuItem.SaveChanges", MenuImage.Play,
						(content) => Save()));
					break;
			}

			return contentMenus;
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other) => EqualsForToolbox(other as PropertyGroup);

		#endregion
		
		public ToolBoxItemType ToolBoxItemType => ToolBoxItemType.PropertyGroup;
		
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		private string CaptionField;
		
		private System.Guid GroupIdField;
		
		private System.Guid IdField;
		
		private InputSupportType InputSupportTypeField;
		
		private bool OpenField;
		
		private string SQLConnectionStringField;
		
		public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public string Caption {
			get {
				return this.CaptionField;
			}
			set {
				this.CaptionField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public System.Guid GroupId {
			get {
				return this.GroupIdField;
			}
			set {
				this.GroupIdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public System.Guid Id {
			get {
				return this.IdField;
			}
			set {
				this.IdField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public InputSupportType InputSupportType {
			get {
				return this.InputSupportTypeField;
			}
			set {
				this.InputSupportTypeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public bool Open {
			get {
				return this.OpenField;
			}
			set {
				this.OpenField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
		public string SQLConnectionString {
			get {
				return this.SQLConnectionStringField;
			}
			set {
				this.SQLConnectionStringField = value;
			}
		}
	}
}
