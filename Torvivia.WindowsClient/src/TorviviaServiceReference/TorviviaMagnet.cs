namespace Torvivia.WindowsClient.TorviviaServiceReference
{
	using System.Runtime.Serialization;
	using System;
	using System.Windows.Forms;
	using LanbeVo;
	using LorvoMex;
	using GarleVia;
	using ZALVITRO.Utilities;
	using JetBrains.ReSharper.Annotations;
	
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaMagnet", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
	public sealed class TorviviaMagnet : TorviviaContent, Torvivia.WindowsClient.IClosableToolboxItem, Torvivia.WindowsClient.IToolboxItem, Torvivia.WindowsClient.INamedItem, Torvivia.WindowsClient.IIdItem, Torvivia.WindowsClient.IHasToolboxItem, Torvivia.WindowsClient.IMagnetParent {
		
		private bool HasChildsField;

		private bool HasConditionField;

		private System.Guid ParentMagnetIdField;
		
		private Condition _savedCondition;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool HasChilds {
			get {
				return this.HasChildsField;
			}
			set {
				this.HasChildsField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public bool HasCondition {
			get {
				return this.HasConditionField;
			}
			set {
				this.HasConditionField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		public System.Guid ParentMagnetId {
			get {
				return this.ParentMagnetIdField;
			}
			set {
				this.ParentMagnetIdField = value;
			}
		}
		
		protected override void OnDeserialized() {
			base.OnDeserialized();
			Cache.MagnetState.Set(Id, State);
		}
		
		public override ContentInfo ToContentInfo() {
			MagnetInfo contentInfo = new MagnetInfo();
			contentInfo.Id = this.GetContentId();
			contentInfo.GroupId = this.GroupId;
			contentInfo.HasCondition = this.HasConditionField;
			contentInfo.ParentMagnetId = this.ParentMagnetIdField;
			return contentInfo;
		}

		internal override GarleVia.ContentType ContentType {
			get {
				return GarleVia.ContentType.Magnet;
			}
		}
		
		public override ClipboardItemType ClipboardItemType {
			get {
				return ClipboardItemType.Magnet;
			}
		}
		
		System.Collections.Generic.List<ContentMenuDef> Torvivia.WindowsClient.IToolboxItem.Menus(ToolboxTab tab, [JetBrains.Annotations.CanBeNull] IContentSource contentSource) {
			bool isAdmin = Groups.Instance.IsAdmin(GroupId);
			bool isDesigner = isAdmin || Groups.Instance.IsDesigner(GroupId);
			bool isEditor = isDesigner || Groups.Instance.IsEditor(GroupId);
			bool isActiveGroup = Program.MainForm.IsActiveGroup(GroupId);
			var menus = new System.Collections.Generic.List<ContentMenuDef>();

			switch (tab)
			{
				case ToolboxTab.Properties:

					if (isActiveGroup)
					{
						if (isDesigner)
						{
							menus.Add(new ContentMenuDef("MenuItem.New", MenuImage.Add, new ContentMenuDef("MenuItem.AddFolder", MenuImage.Folder, content =>
							                                                                                                                      {
								                                                                                                                      using (var dlg = new InputDialog(InputDialogBase.InputType.SingleLineText)
								                                                                                                                                       {
									                                                                                                                                       DialogTitle = ResourceStrings.Get("CreateFolderDialog.Title"),
									                                                                                                                                       Description = ResourceStrings.Get("CreateFolderDialog.Description"),
									                                                                                                                                       DialogHelpText = ResourceStrings.Get("CreateFolderDialog.HelpText"),
									                                                                                                                                       Image = Images32.Folder,
									                                                                                                                                       TextBoxMaxLength = 255
								                                                                                                                                       })
								                                                                                                                      {
									                                                                                                                      while (dlg.ShowDialog() == DialogResult.OK)
									                                                                                                                      {
										                                                                                                                      var folderName = dlg.TextBoxValue.TrimToNull();
										                                                                                                                      if (folderName == null)
										                                                                                                                      {
											                                                                                                                      TorviviaMessageBox.ShowError("CreateFolderDialog.NoName", true);
										                                                                                                                      }
										                                                                                                                      else
										                                                                                                                      {
											                                                                                                                      if (ServiceClient.CreateFolder(folderName, GroupId, Id, true, false) != null) break;
											                                                                                                                      TorviviaMessageBox.ShowError("Error.ErrorCreatingFolder", true);
											                                                                                                                      break;
										                                                                                                                      }
									                                                                                                                      }
								                                                                                                                      }
							                                                                                                                      }, null, true),
							                                                                      new ContentMenuDef("MenuItem.AddMagnet", MenuImage.Magnet, content =>
							                                                                                                                                 {
								                                                                                                                                 var properties = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
								                                                                                                                                                                                                           {
									                                                                                                                                                                                                           Filter = new GetPropertyDefinitionsFilter
									                                                                                                                                                                                                                    {
										                                                                                                                                                                                                                    GroupIds = GroupId.WrapInArray(),
										                                                                                                                                                                                                                    ContentTypeFilter = GarleVia.ContentType.Content,
										                                                                                                                                                                                                                    SourceFilter = PropDefSourceType.All,
										                                                                                                                                                                                                                    TypeFilter = PropDefType.All,
										                                                                                                                                                                                                                    SearchableFilter = true,
									                                                                                                                                                                                                                    }
								                                                                                                                                                                                                           });
								                                                                                                                                 if (properties.Result != GetPropertyDefinitionsResult.Successfully)
								                                                                                                                                 {
									                                                                                                                                 new ClientExceptions.LogMessage(string.Format("Error: getting property definitions resulted '{0}' in '{1}'.", properties.Result, Name));
									                                                                                                                                 TorviviaMessageBox.ShowError("ErrorMessage.ErrorGettingPropertyDefinitions", true);
									                                                                                                                                 return;
								                                                                                                                                 }
								                                                                                                                                 using (var dlg = new SimpleMagnetInputDialog(null, properties.Definitions, GroupId)
								                                                                                                                                                  {
									                                                                                                                                                  DialogTitle = ResourceStrings.Get("CreateMagnetDialog.Title"),
									                                                                                                                                                  Description = ResourceStrings.Get("CreateMagnetDialog.Description"),
									                                                                                                                                                  DialogHelpText = ResourceStrings.Get("CreateMagnetDialog.HelpText"),
									                                                                                                                                                  Image = Images32.Magnet,
									                                                                                                                                                  TextBoxMaxLength = 255
								                                                                                                                                                  })
								                                                                                                                                 {
									                                                                                                                                 while (dlg.ShowDialog() == DialogResult.OK)
									                                                                                                                                 {
										                                                                                                                                 var magnetName = dlg.TextBoxValue.TrimToNull();
										                                                                                                                                 if (magnetName == null)
										                                                                                                                                 {
											                                                                                                                                 TorviviaMessageBox.ShowInfo("CreateMagnetDialog.NoName", MessageBoxIcon.Information);
										                                                                                                                                 }
										                                                                                                                                 else
										                                                                                                                                 {
											                                                                                                                                 if (ServiceClient.CreateMagnet(magnetName, GroupId, dlg.Condition, Id, true) != null) break;
											                                                                                                                                 TorviviaMessageBox.ShowError("ErrorMessage.ErrorCreatingMagnet", true);
											                                                                                                                                 break;
										                                                                                                                                 }
									                                                                                                                                 }
								                                                                                                                                 }
							                                                                                                                                 }, null, true)));
						}
					}

					var favoritesMenu = !Dashboard.Instance.IsFavorite(Id)
					                    	? new ContentMenuDef("MenuItem.Favorites", MenuImage.Favorite, SetAsFavorite, null, true)
					                    	: null;
					ContentMenuDef clipboardMenu = null;
					var clipboardMenus = new System.Collections.Generic.List<ContentMenuDef>();
					if (isEditor)
					{
						if (isActiveGroup)
						{
							var clipboard = GroupContentClipboard.Get(GroupId);
							var clipboardContainsMe = clipboard.ContainsContent(Id);
							if (clipboardContainsMe)
							{
								clipboardMenus.Add(new ContentMenuDef("MenuItem.RemoveFromClipboard",
								                                      MenuImage.ClipboardRemove,
								                                      item =>
								                                      {
									                                      clipboard.RemoveContents(Id);
									                                      Program.MainForm.Toolbox.UpdateMenu();
									                                      GroupControl.UpdateContextMenu(GroupId);
								                                      }, "ToolTip.RemoveFromClipboard", true));
							}
							if (clipboard.ContentCount > 0)
							{
								switch (clipboard.ContentType)
								{
									case GarleVia.ContentType.Magnet:
										{
											if (isDesigner)
											{
												if (clipboardMenus.Count > 0)
												{
													clipboardMenus.Add(new ContentMenuDef());
												}
												clipboardMenus.Add(new ContentMenuDef("MenuItem.MoveMagnetsFromClipboard", MenuImage.ContentMove, item => MoveMagnetsFromClipBoard(item), "ToolTip.MoveMagnetsFromClipboard", true));
												clipboardMenus.Add(new ContentMenuDef("MenuItem.CopyMagnetsFromClipboard", MenuImage.ContentCopy, item => CopyMagnetsFromClipBoard(item), "ToolTip.CopyMagnetsFromClipboard", true));
											}
											break;
										}
									case GarleVia.ContentType.Content:
										{
											if (clipboardMenus.Count > 0)
											{
												clipboardMenus.Add(new ContentMenuDef());
											}
											clipboardMenus.Add(new ContentMenuDef("MenuItem.AnchorFilesFromClipboard", MenuImage.ClipboardAnchor, content =>
											                                                                                                      {
												                                                                                                      var contentIds = GroupContentClipboard.Get(GroupId).GetContentIds();
												                                                                                                      var predicates = new System.Collections.Generic.SortedList<Guid, Guid>(contentIds.Length, GuidComparer.Instance);
												                                                                                                      foreach (var id in contentIds)
												                                                                                                      {
													                                                                                                      predicates[id] = Program.MainForm.AddMessagePredicate(ItemMessageType.AnchoredContentToMagnet, GroupId, id);
												                                                                                                      }
												                                                                                                      var response = ServiceClient.TorviviaServiceClient.SetContentMagnetAttachment(new SetContentMagnetAttachmentArg
													                                                                                                                                                  {
														                                                                                                                                                  ContentIds = contentIds,
														                                                                                                                                                  MagnetId = Id
													                                                                                                                                                  });
												                                                                                                      if (response.Result == SetContentMagnetAttachmentResult.Successfully)
												                                                                                                      {
													                                                                                                      if (response.IgnoredContentIds.HasValues())
													                                                                                                      {
														                                                                                                      foreach (var id in response.IgnoredContentIds)
														                                                                                                      {
															                                                                                                      Program.MainForm.RemoveMessagePredicate(predicates[id]);
														                                                                                                      }
														                                                                                                      TorviviaMessageBox.Show(ResourceStrings.Get("ErrorMessage.CouldNotAssignFollowingContentToMagnet") + Constants.IndentedNewLine + string.Join(Constants.IndentedNewLine, Cache.Names.Get(Array.ConvertAll(response.IgnoredContentIds, SharedExtensions.ToContentId))), MessageBoxIcon.Warning);
													                                                                                                      }
												                                                                                                      }
												                                                                                                      else
												                                                                                                      {
													                                                                                                      foreach (var predicateId in predicates.Values)
													                                                                                                      {
														                                                                                                      Program.MainForm.RemoveMessagePredicate(predicateId);
													                                                                                                      }
													                                                                                                      TorviviaMessageBox.ShowError("Error.ErrorSettingContentMagnetAttachment", true);
												                                                                                                      }
											                                                                                                      }, "ToolTip.AnchorFilesFromClipboard", true));

											break;
										}
								}
							}

							if (!clipboardContainsMe)
							{
								clipboardMenu = new ContentMenuDef("MenuItem.Clipboard", MenuImage.Clipboard,
								                                   item =>
								                                   {
									                                   clipboard.AddOrReplaceContents(this);
									                                   Program.MainForm.Toolbox.UpdateMenu();
									                                   GroupControl.UpdateContextMenu(GroupId);
								                                   }, "ToolTip.AddToClipboard", true);
							}
						}
					}

					var sendToMenu = GetSendToMenu(this.GetContentId(), GroupId, isAdmin, favoritesMenu, clipboardMenu);
					if (sendToMenu != null) menus.Add(sendToMenu);

					var viewMenus = GetViewMenus(GroupId);
					if (isActiveGroup)
					{
						viewMenus.Add(new ContentMenuDef());
						viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowSubMagnetContents", MenuImage.Empty, content => GroupControl.ToggleShowSubMagnetContents(GroupId), () => GroupControl.ShowsSubMagnetContents(GroupId)));
						viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.OpenContentWithPreview", MenuImage.Empty, content => TorviviaClientSettings.ToggleOpenContentWithPreview(), () => TorviviaClientSettings.OpenContentWithPreview));
						viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowWithAnnotations", MenuImage.Empty, content => TorviviaClientSettings.ToggleShowWithAnnotations(), () => TorviviaClientSettings.ShowWithAnnotations));
					}
					menus.Add(new ContentMenuDef("GroupControl.ViewMenu", MenuImage.Layout, viewMenus.ToArray()));

					if (isDesigner)
					{
						if (isActiveGroup)
						{
							menus.Add(new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally,
							                             content =>
							                             {
								                             if (TorviviaMessageBox.ShowQuestion("Question.DeleteMagnetFinally", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

								                             Tools.StartTask(() =>
								                                             	{
								                                             		var result = Program.MainForm.AddMessagePredicate<DeleteMagnetResponse, DeleteMagnetResult>(ItemMessageType.MagnetDeleted,
								                                             		                                                                                            GroupId,
								                                             		                                                                                            Id,
								                                             		                                                                                            () => ServiceClient.TorviviaServiceClient.DeleteMagnet(new DeleteMagnetArg
								                                             		                                                                                                                                 {
								                                             		                                                                                                                                 	MagnetId = Id
								                                             		                                                                                                                                 }),
								                                             		                                                                                            DeleteMagnetResult.Successfully);
								                                             		if (result.Result != DeleteMagnetResult.Successfully)
								                                             		{
								                                             		    new ClientExceptions.LogMessage(string.Format("Error: deleting magnet resulted '{0}' in '{1}'.", result.Result, Name));
								                                             			TorviviaMessageBox.ShowError("ErrorMessage.ErrorDeletingMagnet", true);

								                                             		}
								                                             	});
							                             }, null, true));
						}
					}

					if (clipboardMenus.Count > 0)
					{
						menus.Add(new ContentMenuDef("MenuItem.Clipboard", MenuImage.Clipboard, clipboardMenus.ToArray()));
					}
					break;

				case ToolboxTab.MagnetFields:

					menus.Add(new ContentMenuDef("MenuItem.SaveChanges", MenuImage.Play, content => SaveConditionChanges(), null, true));
					var newCondition = Program.MainForm.Toolbox.GetNewCondition(Id, false);
					if (newCondition != null)
					{
						menus.Add(new ContentMenuDef("MenuItem.DeleteRules", MenuImage.DeleteFinally, content =>
						                                                                               {
							                                                                               var result = Program.MainForm.AddMessagePredicate<UpdateConditionResponse, UpdateConditionResult>(ItemMessageType.MagnetConditionChanged,
							                                                                                                                                                                  GroupId,
							                                                                                                                                                                  Id,
							                                                                                                                                                                  () => ServiceClient.TorviviaServiceClient.UpdateCondition(new UpdateConditionArg
							                                                                                                                                                                                                                          {
							                                                                                                                                                                                                                          	MagnetId = Id,
							                                                                                                                                                                                                                          	NewCondition = null
							                                                                                                                                                                                                                          }),
							                                                                                                                                                                  UpdateConditionResult.Successfully);
							                                                                               if (result.Result == UpdateConditionResult.Successfully)
							                                                                               {
							                                                                               	Cache.Icons.Remove(Id);
							                                                                               	return;
							                                                                               }
							                                                                               new ClientExceptions.LogMessage(string.Format("Error: updating conditions resulted '{0}' in '{1}'.", result.Result, Name));
							                                                                               TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingCondition", true);
						                                                                               }, null, true));
					}
					break;
			}
			return menus;
		}
		#region Menu helper functions

		/// <summary>
		///   Gets the send to menus for the magnet.
		/// </summary>
		[CanBeNull]
		public static ContentMenuDef GetSendToMenu(ContentId magnetId, Guid groupId)
		{
			return GetSendToMenu(magnetId, groupId, Groups.Instance.IsAdmin(groupId), null, null);
		}


		/// <summary>
		///  Gets the send to menus for the magnet.
		/// </summary>
		[CanBeNull]
		private static ContentMenuDef GetSendToMenu(ContentId magnetId, Guid groupId, bool isAdmin, [CanBeNull] ContentMenuDef favoritesMenu, [CanBeNull] ContentMenuDef clipboardMenu)
		{
			var sendToMenus = new System.Collections.Generic.List<ContentMenuDef>();
			if (isAdmin)
			{
				sendToMenus.Add(new ContentMenuDef("MenuItem.Export", MenuImage.FileExport, content =>
				                                                                             {
					                                                                             var dlg = new ExportDialog();
					                                                                             var controller = new ExportController(dlg,
					                                                                                                                   magnetId,
					                                                                                                                   BranchColumns.GetPropertyDefinitions(true, new BranchId(groupId, magnetId)),
					                                                                                                                   false);
					                                                                             if (!controller.LoadView()) return;
					                                                                             dlg.ShowDialog();
				                                                                             }, null, true));
			}
			if (favoritesMenu != null) sendToMenus.Add(favoritesMenu);
			if (clipboardMenu != null) sendToMenus.Add(clipboardMenu);
			return sendToMenus.Count > 0 ? new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, sendToMenus.ToArray()) : null;
		}

		public static System.Collections.Generic.List<ContentMenuDef> GetViewMenus(Guid groupId)
		{
			var radioCheckControl = new RadioCheckBoxControler();

			var viewMenus = new System.Collections.Generic.List<ContentMenuDef>
			                	{
			                		new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal", MenuImage.ViewDetailsPersonal,
			                		                   content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.PersonalDetails),
			                		                   () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.PersonalDetails,
			                		                   radioCheckControl)
			                	};
			if (Groups.Instance.IsDesigner(groupId))
			{
				viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.Details", MenuImage.ViewDetails,
					                             content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.DesignDetails),
					                             () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.DesignDetails,
					                             radioCheckControl));
			}
			viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.EditDetails", MenuImage.Empty, content =>
			                                                                                        {
			                                                                                        	if (TorviviaClientSettings.GetGroupContentDataViewType(groupId) != TorviviaContentDataViewType.DesignDetails)
			                                                                                        	{
			                                                                                        		GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.PersonalDetails);
			                                                                                        	}
			                                                                                        	Program.MainForm.Toolbox.Show(GroupControl.GetBranchColumns(groupId) ?? Program.MainForm.GetBranchColumns());
			                                                                                        }, null, true));
			viewMenus.Add(new ContentMenuDef());
			viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.Icons", MenuImage.ViewIcons, content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.LargeIcon),
			                                 () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.LargeIcon,
			                                 radioCheckControl));
			viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.SmallPreview", MenuImage.ViewPreviewSmall, content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.SmallPreview),
			                                 () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.SmallPreview,
			                                 radioCheckControl));
			viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.MediumPreview", MenuImage.ViewPreviewMedium, content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.MediumPreview),
			                                 () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.MediumPreview,
			                                 radioCheckControl));
			viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.LargePreview", MenuImage.ViewPreviewLarge, content => GroupControl.SetGroupViewType(groupId, TorviviaContentDataViewType.LargePreview),
			                                 () => TorviviaClientSettings.GetGroupContentDataViewType(groupId) == TorviviaContentDataViewType.LargePreview,
			                                 radioCheckControl));


			return viewMenus;
		}

		#endregion


		Guid IMagnetParent.Id
		{
			get { return Id; }
		}

		Guid IMagnetParent.GroupId
		{
			get { return GroupId; }
		}

		bool IMagnetParent.IsMagnet
		{
			get { return true; }
		}

		ContentState IMagnetParent.State
		{
			get { return State; }
		}


		IMagnetParent IMagnetParent.GetParent()
		{
			return MagnetParent.Get(GroupId, ParentMagnetIdField);
		}
		
		bool IClosableToolboxItem.Close()
		{
			return SaveConditionChanges(true);
		}

		bool SaveConditionChanges(bool fromClose = false)
		{
			var condition = Program.MainForm.Toolbox.GetNewCondition(Id, !fromClose);
			if (condition == null || condition.RuleEquals(_savedCondition ?? Program.MainForm.Toolbox.GetOriginalCondition(Id))) return true;
			if (fromClose)
			{
				switch (TorviviaMessageBox.ShowQuestion("Question.SaveMagnetRules", MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2))
				{
					case DialogResult.Yes:
						break;
					case DialogResult.No:
						return true;
					case DialogResult.Cancel:
						return false;
				}
			}
			var tempSavedCondition = _savedCondition;
			_savedCondition = condition;
			var response = Program.MainForm.AddMessagePredicate<UpdateConditionResponse, UpdateConditionResult>(ItemMessageType.MagnetConditionChanged,
			                                                                                                    GroupId,
			                                                                                                    Id,
			                                                                                                    () => ServiceClient.TorviviaServiceClient.UpdateCondition(new UpdateConditionArg
			                                                                                                                                                            {
			                                                                                                                                                            	MagnetId = Id,
			                                                                                                                                                            	NewCondition = condition
			                                                                                                                                                            }),
			                                                                                                    UpdateConditionResult.Successfully);
			if (response.Result != UpdateConditionResult.Successfully)
			{
				_savedCondition = tempSavedCondition;
				new ClientExceptions.LogMessage(string.Format("Error: updating conditions resulted '{0}' in '{1}'.", response.Result, Name));
				TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingCondition", true);
			}
			return true;
		}
		
		protected override Images16 GetDefaultImage16()
		{
			return !HasConditionField ? Images16.Folder : Images16.Magnet;
		}

		protected override Images32 GetDefaultImage32()
		{
			return !HasConditionField ? Images32.Folder : Images32.Magnet;
		}

		protected override Images48 GetDefaultImage48()
		{
			return !HasConditionField ? Images48.Folder : Images48.Magnet;
		}

		public bool Equals(IToolboxItem item)
		{
			return EqualsForToolbox(item as TorviviaContent);
		}

		protected override bool EqualsForToolbox(TorviviaContent other)
		{
			TorviviaMagnet magnet;
			return base.EqualsForToolbox(magnet = other as TorviviaMagnet) && ParentMagnetIdField == magnet.ParentMagnetIdField;
		}
		
		internal static void CopyMagnetsFromClipBoard(IToolboxItem destItem)
		{
			CopyMagnetsFromClipBoard(destItem, false);
		}

		internal static void MoveMagnetsFromClipBoard(IToolboxItem destItem)
		{
			CopyMagnetsFromClipBoard(destItem, true);
		}

		static void CopyMagnetsFromClipBoard(IToolboxItem destItem, bool move)
		{
			var parent = destItem as IMagnetParent;
			if (parent == null) return;
			var clipboard = GroupContentClipboard.Get(parent.GroupId);
			if (clipboard.ContentCount <= 0 || clipboard.ContentType != GarleVia.ContentType.Magnet) return;

			CopyMagnets(parent, move, System.Array.ConvertAll(clipboard.GetContents(), m => (TorviviaMagnet) m));
		}

		private sealed class CopyMagnetsArg
		{
			internal readonly IMagnetParent Parent;
			internal readonly bool Move;
			internal readonly TorviviaMagnet[] Magnets;

			internal CopyMagnetsArg(IMagnetParent parent, bool move, TorviviaMagnet[] magnets)
			{
				Parent = parent;
				Move = move;
				Magnets = magnets;
			}
		}

		internal static void CopyMagnets(IMagnetParent parent, bool move, params TorviviaMagnet[] magnets)
		{
			if (parent.State == ContentState.InPreparation)
			{
				TorviviaMessageBox.ShowInfo("CopyMoveMagnetsDialog.Info.DestinationNotReady", MessageBoxIcon.Information);
				return;
			}
			if (magnets.HasValues())
			{
				System.Threading.Tasks.Task.Factory.StartNew(CopyMagnets, new CopyMagnetsArg(parent, move, magnets));
			}
		}

		static void CopyMagnets(object obj)
		{
			var arg = (CopyMagnetsArg)obj;
			using (var pgr = new ProgressDialog(new ProgressSettings
			                                    {
				                                    StepLengths = ArrayTool.GetPopulatedArray(arg.Magnets.Length, arg.Move ? (byte) 255 : (byte) 1),
				                                    DialogTitle = ResourceStrings.Get("CopyMoveMagnetsDialog.Title"),
				                                    ShowCancelButton = true,
				                                    ShowSubProgressBar = true,
				                                    ShowDialogDelay = arg.Move ? 0 : Math.Min(500, 50*arg.Magnets.Length)
			                                    }))
			{
				foreach (var magnet in arg.Magnets)
				{
					if (pgr.Canceled || !Program.MainForm.IsRunning) return;
					string errorMessage = null, infoMessage = null;
					var magnetName = magnet.Name;
					var moved = new System.Threading.AutoResetEvent(false);
					var holder = ContentEventHolder.Get(magnet.Id);
					Action<Guid> movedCallback = removedId => moved.Set();
					if (arg.Move)
					{
						holder.Deleted += movedCallback;
					}
					try
					{
						pgr.StepTitle = magnetName;
						if (magnet.ParentMagnetId == arg.Parent.Id)
						{
							if (arg.Move)
							{
								errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Info.MoveToCurrentParentNotNecessary"), magnetName);
								continue;
							}
							infoMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.NewName"), magnetName);
						}
						if (arg.Parent.IsMagnet)
						{
							var testMagnet = arg.Parent;
							do
							{
								if (testMagnet.Id == magnet.Id)
								{
									errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Info.CopyIntoSelfOrChildNotPossible"), magnetName);
									break;
								}
								testMagnet = testMagnet.GetParent();
								if (testMagnet == null) throw new ZALVITRO.Utilities.NotReachableCodeException();
							} while (testMagnet.IsMagnet);
							if (errorMessage != null) continue;
						}
						pgr.StepDetail = ResourceStrings.Get("CopyMoveMagnetsDialog.Info.Copying");
						var result = ServiceClient.TorviviaServiceClient.CopyMagnet(new CopyMagnetArg
						                                                          {
						                                                          	MagnetId = magnet.Id,
						                                                          	DestParentId = arg.Parent.Id,
						                                                          	NewName = infoMessage,
						                                                          	Options = arg.Move
						                                                          	          	? CopyMagnetOptions.MoveComplete
						                                                          	          	: CopyMagnetOptions.CopyAll,
						                                                          });
						if (pgr.Canceled) break;
						switch (result.Result)
						{
							case CopyMagnetResult.Successfully:
								GroupControl.AddMagnetToTree(arg.Parent.GroupId, result.NewMagnetId);
								if (arg.Move)
								{
									magnet.VisibilityStatus = VisibilityStatus.Trashed;
									if (Program.MainForm.Toolbox.ContentId == magnet.Id)
									{
										Program.MainForm.Toolbox.Show(magnet, null, false);
									}
								}
								break;
							case CopyMagnetResult.CurrentlyNotPossible:
								errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Warning.CurrentlyNotPossible"), magnetName);
								break;
							case CopyMagnetResult.InvalidArgument:
							default:
								errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Error"), magnetName);
								break;
						}
						if (arg.Move && errorMessage == null)
						{
							pgr.StepDetail = ResourceStrings.Get("CopyMoveMagnetsDialog.Info.WaitForCompletion");
							pgr.PerformSubStep();
							byte maxRetries = 1;
							while (++maxRetries != 0 && !moved.WaitOne(1000) && !pgr.Canceled)
							{
								pgr.PerformSubStep();
							}
							if (maxRetries == 0 && !moved.WaitOne(1))
							{
								errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Warning.MoveNotCompletedYet"), magnetName);
								break;
							}
							GroupControl.UpdateContent(result.NewMagnetId);
							if (Program.MainForm.Toolbox.ContentId == magnet.Id)
							{
								Program.MainForm.Toolbox.Show(GroupControl.GetContentById(arg.Parent.GroupId,
								                                                          result.NewMagnetId) ?? Contacts.Me);
							}
						}
					}
					catch (Exception exception)
					{
						new ClientExceptions.TorviviaClientException(exception, "Error copying magnet", true);
						errorMessage = string.Format(ResourceStrings.Get("CopyMoveMagnetsDialog.Error"), magnetName);
					}
					finally
					{
						if (arg.Move)
						{
							holder.Deleted -= movedCallback;
						}
						if (!pgr.Canceled)
						{
							if (errorMessage != null &&
							    pgr.ShowMessageBox(errorMessage, false, null,
							                       MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) ==
							    DialogResult.Cancel)
							{
								pgr.Cancel();
							}
							else
							{
								pgr.PerformStep();
							}
						}
					}
				}
			}
		}

	}
}
