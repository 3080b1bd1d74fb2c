/*
 * Wraps a PropertyDefinition as a TorviviaProperty and provides the dialogs that edit stamp-field
 * definitions. OpenPropDefInputDialog runs a do/while loop. For a new, still unnamed selection
 * list it first asks for a name and a source. It then builds the shared option controls and shows
 * a type-specific InputDialog. A missing name, a bad format, a bad counter value or duplicate list
 * entries sets repeat and shows the dialog again; only an accepted pass copies the values into
 * propDef. EditPropDef drives this dialog, sends the result to the server and refreshes the
 * toolbox, caches and stamp tree. AddToTree and the nested SelValNode convert selection-value
 * trees into designer rows and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
	/// <summary>
	/// Die für die Stempelfelder in der Oberfläche übliche Extension in die von Torvivia benötigten Stempelfelder.
	/// </summary>
	public sealed class PropDefProperty : TorviviaProperty
	{
		#region Fields

		/// <summary>
		/// The wrapped definition. The instance EditPropDef passes it to the static overload, and
		/// Equals compares it by reference.
		/// </summary>
		readonly PropertyDefinition _propDef;

		#endregion

		#region Properties

		/// <seealso cref="TorviviaProperty.InputDialogTitle"/>
		internal override string InputDialogTitle { get; set; }

		/// <seealso cref="TorviviaProperty.InputDialogDescription"/>
		internal override string InputDialogDescription { get; set; }

		/// <seealso cref="TorviviaProperty.InputDialogHelpText"/>
		internal override string InputDialogHelpText { get; set; }

		#endregion

		#region Methods

		/// <seealso cref="TorviviaProperty.Equals(TorviviaProperty)"/>
		public override bool Equals(TorviviaProperty other)
		{
			// A non-PropDefProperty argument becomes null here before it reaches the base
			// comparison.
			var otherPropDefProperty = other as PropDefProperty;
			// Equality needs base equality and the very same PropertyDefinition instance; an equal
			// but separate definition object does not match.
			return base.Equals(otherPropDefProperty) && ReferenceEquals(otherPropDefProperty._propDef, _propDef);
		}
		#endregion

		#region Constructors

		///<summary>
		/// Konstruktor für ein Property aus einer PropertyDefinition.
		///</summary>
		public PropDefProperty([NotNull] PropertyDefinition propDef)
		{
			// The reference is stored as given, so dialog edits made through EditPropDef change
			// the caller's object directly.
			_propDef = propDef;
		}

		#endregion

		#region PropDef

		/// <summary>
		/// Öffnet den Dialog für die Editierung einer Stempelfeld.
		/// </summary>
		/// <param name="propDef">Das Stempelfeld um dessen Editierung es geht.</param>
		/// <param name="dialogTitle">Der Titel des aufzurufenden InputDialogs.
		/// Sollte der übergeordneten Seite entsprechen ("Neues Stempelfeld anlegen", "bestehendes Stempelfeld editieren")</param>
		/// <param name="helpText">Hilfetext für den InputDialog falls gewünscht.</param>
		/// <param name="showAllSettings">Soll auch die Möglichkeit gegeben werden Einstellungen zu ändern die auch das Verhalten des Programms ändern 
		/// (Option Anfügen, Option Ersetzen, ReadOnly, UserInput)?</param>
		public static bool? OpenPropDefInputDialog(PropertyDefinition propDef, [LocalizationRequired] string dialogTitle, [LocalizationRequired] string helpText, bool showAllSettings = false)
		{
			// A fresh random Guid marks the "group members" entry in the source combo box, so it
			// can be told apart from the ids of the listed definitions.
			var addMemberIndicator = Guid.NewGuid();

			// Set by the first-pass source dialog, or from the cache when an existing list is
			// edited. Later shown in the selection dialog's settings description.
			var propGroupCaption = string.Empty;

			// Starts false, so the body runs at least once. Every validation failure sets it to
			// true and continues, which re-evaluates the while condition and shows the dialog
			// again.
			bool repeat = false;
			do
			{
				// Gruppe und Typ dürfen bei einem bestehenden Stempelfeld nicht verändert werden, da sonst alle bestehenden Stempelfeldeinträge verändert werden müssten, 
				// da diese auf die Gruppe und den Typ verweisen stattdessen ist die einzige veränderbare Eigenschaft von einem bestehenden Stempelfeld der Name
				// bei einem neuen Stempelfeld müssen Gruppe und Typ bestimmt werden können.
				if (propDef.PropType == PropertyDefinitionType.SelectionPropDef && propDef.Name == null)
				{
					// Remains empty if the service call fails. In that case the combo box has no
					// items, the source dialog is skipped and the definition stays unnamed.
					var dropDownItems = new List<KeyValuePair<Guid, string>>();
					// wenn es Gruppenmittgliedern auswählbare Selektionslisten gibt, dann sollen diese angezeigt und auswählbar gemacht werden
					GetPropertyDefinitionsResponse propDefSelections =
						ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
							                                                         { Filter = new GetPropertyDefinitionsFilter { GroupIds = propDef.GroupId.WrapInArray(), ContentTypeFilter = GarleVia.ContentType.Content, SourceFilter = PropDefSourceType.UserDefined, TypeFilter = PropDefType.Selection } });
					// Asks only for user-defined selection definitions of the same group. That
					// filter is what makes the cast to SelectionPropDef in the next line hold.
					if (propDefSelections.Result == GetPropertyDefinitionsResult.Successfully)
					{
						// Only lists that already contain values are offered as a source.
						var selections = propDefSelections.Definitions.FindAllToList(f => ( ( SelectionPropDef ) f ).SelectionValueNodes.HasValues(), NullOrEmptyConversion.ToEmpty);

						// The "new list" entry and the separator below both carry Guid.Empty.
						// Choosing either one leaves MainPropDefId empty and gives the definition
						// its own value tree.
						dropDownItems.Add(new KeyValuePair<Guid, string>(default(Guid), ResourceStrings.Get("Selection.NewList")));

						// Picking this entry makes the list a group-members selection instead of
						// one based on another definition.
						dropDownItems.Add(new KeyValuePair<Guid, string>(addMemberIndicator, ResourceStrings.Get("Toolbox.Member")));
						dropDownItems.Add(new KeyValuePair<Guid, string>(default(Guid), "---"));

						// Existing lists follow the three fixed entries, sorted by name
						// case-insensitively in the current culture, with their definition id as
						// the key.
						dropDownItems.AddRange(selections.OrderBy(f => f.Name, StringComparer.CurrentCultureIgnoreCase).Select(propDefinition => new KeyValuePair<Guid, string>(propDefinition.Id, propDefinition.Name)));
					}


					var selectionSourceControl =
						new ComboBoxValue(dropDownItems)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.Source")
							};

					// After a successful service call there are at least three fixed items, so
					// this test in effect checks that the call succeeded.
					if (((ComboBox)selectionSourceControl.Control).Items.Count > 1)
					{

						using (var dialog = new InputDialog(selectionSourceControl.WrapInArray(), InputDialogBase.InputType.SingleLineTextAndProps)
							                    {
								                    TextBoxValue = propDef.Name,
								                    TextBoxMaxLength = 255,
								                    Image = Images32.Properties,
								                    DialogTitle = dialogTitle,
								                    Description = ResourceStrings.Get("EditPropDefDialog.Description"),
								                    DialogHelpText = helpText
							                    })
						{
							// Cancelling, or a definition that is not a SelectionPropDef, ends the
							// whole edit with false; nothing has been written to propDef yet.
							if ((dialog.ShowDialog() != DialogResult.OK) || !( propDef is SelectionPropDef selectionProp ))
							{
								return false;
							}

							// Whitespace-only input becomes null and counts as no name. The
							// message is shown and, because Name is still null, this first-pass
							// dialog appears again.
							var caption = dialog.TextBoxValue.TrimToNull();
							if (caption == null)
							{
								TorviviaMessageBox.ShowInfo("EditPropDefDialog.NoName", MessageBoxIcon.Asterisk);
								repeat = true;
								continue;
							}
							propDef.Name = caption;
							// Setting Name here means the next pass no longer enters this branch,
							// even when a later dialog forces a repeat.
							var propDefSource = selectionSourceControl.Value;

							// Example: choosing the member entry gives
							// SelectionDefinitionType.GroupMembers. Choosing an existing list with
							// id X gives MainPropDefId X with type SelectionDefinition.
							if (propDefSource == addMemberIndicator)
							{
								selectionProp.SelectionDefType = SelectionDefinitionType.GroupMembers;
							}
							else
							{
								selectionProp.MainPropDefId = propDefSource;
								selectionProp.SelectionDefType = SelectionDefinitionType.SelectionDefinition;
							}

							// Kept for the settings description shown later in the selection
							// dialog.
							propGroupCaption = selectionSourceControl.Title;
						}

					}
				}
				// beim Bearbeiten eines Sel-Parameters, den Parameterteiler mit Titel anzeigen
				else if (!repeat && propDef.PropType == PropertyDefinitionType.SelectionPropDef)
				{
					// Only reached on a first pass for a named selection list. On repeated passes
					// the branch is skipped, so the caption from the source dialog is not
					// overwritten.
					var selectionProp = ( SelectionPropDef ) propDef;
					if (selectionProp.MainPropDefId.IsNotEmpty())
					{
						propGroupCaption = Cache.PropertyDefinitions.GetCaption(selectionProp.MainPropDefId);
					}
				}

				// Liste der auszuwählenden Stempelfeldgruppen
				var groups =
					Enumerable.OrderBy(Cache.PropertyGroups.Get(propDef.GroupId), g => g.Caption, StringComparer.CurrentCultureIgnoreCase)
					.Select(propGroup => new KeyValuePair<Guid, string>(propGroup.Id, propGroup.Caption))
					.ToList();
				// The separator and the "new group" entry follow the sorted groups. The "new
				// group" entry uses ComboBoxValue.NewGuid, which is resolved after the switch by
				// creating a real group.
				groups.Add(new KeyValuePair<Guid, string>(default(Guid), "---"));
				groups.Add(new KeyValuePair<Guid, string>(ComboBoxValue.NewGuid, ResourceStrings.Get("PropertyDefinition.NewPropertyGroup")));

				// Auswahl der Optionen
				var propGroupControl =
						new ComboBoxValue(groups)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.PropertyGroup")
							};
					// The option controls are preloaded from propDef, so values the user does not
					// change are written back unchanged.
					propGroupControl.SetSelected(propDef.PropGroupId);

					// Optionsauswahl Anfügen
					var addOptionControl =
						new EnumComboBoxValue<AddType>(propDef.DefaultAddOption)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.AddOption")
							};

					// Optionsauswahl Überschreiben
					var overwriteControl =
						new EnumComboBoxValue<OverwriteType>(propDef.DefaultOverwriteOption)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.OverwriteOption")
							};

					// ja/nein Abfragen
					var readOnlyControl =
						new BoolValue(propDef.ReadOnly)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.ReadOnly")
							};
					var userInputControl =
						new BoolValue(propDef.UserInput)
							{
								Caption = ResourceStrings.Get("PropertyDefinition.UserInput")
							};



				// Abfragedialog anzeigen
				switch (propDef.PropType)
				{
					// Einzeiliger Text
					case PropertyDefinitionType.SingleLineTextPropDef:
						{
							// Erben
							var textProp = propDef as TextPropDef;
							if (textProp == null)
							{
								return false;
							}
							// The macro list includes the input-box placeholder only when all
							// settings are shown and the definition is not yet marked as user
							// input. That check uses the value from before this dialog.
							var stringValueControl =
								new StringValue(StringValue.Type.SingleLineWithDataSource, 4000, false)
									{
										Caption = ResourceStrings.Get("PropertyDefinition.DefaultValue"),
										Value = textProp.DefaultValue,
										DataSource = GetStringValueMakros(showAllSettings && !propDef.UserInput)
									};

							// Without showAllSettings only the default value can be edited,
							// together with the name in the text box.
							var par = !showAllSettings ? stringValueControl.WrapInArray() : new InputValue[]
								                                                                {
									                                                                propGroupControl,
									                                                                addOptionControl,
									                                                                overwriteControl,
									                                                                readOnlyControl,
									                                                                userInputControl,
									                                                                stringValueControl
								                                                                };
							using (
								var dialog = new InputDialog(par, InputDialogBase.InputType.SingleLineTextAndProps)
									                       {
										                       TextBoxValue = propDef.Name,
										                       TextBoxMaxLength = 255,
										                       Image = Images32.Properties,
										                       DialogTitle = dialogTitle,
										                       Description = ResourceStrings.Get("EditPropDefDialog.Description"),
										                       DialogHelpText = helpText
									                       })
							{
								if (dialog.ShowDialog() != DialogResult.OK)
								{
									return false;
								}

								string caption = dialog.TextBoxValue.TrimToNull();
								if (caption == null)
								{
									TorviviaMessageBox.ShowInfo("EditPropDefDialog.NoName", MessageBoxIcon.Asterisk);
									repeat = true;
									continue;
								}

								// der ursprünglich gesetzte DefaultValue enthält evtl. Leerzeichen diese sollen nicht im gesetzten DefaultValue enthalten sein. 
								// wenn die Leerzeichen bewusst gesetzt wurden (also das Feld nicht leer ist), sind die Leerzeichen im DefaultValue wichtig sie sollen erhalten bleiben
								var defaultValue = textProp.DefaultValue == null ? stringValueControl.Value.TrimToNull() : stringValueControl.Value.Trim();

								// die Liste ist immer editierbar
								// erst ganz am ende setzen, damit sie bei Schleifendurchgängen und abbruch nicht verändert ist
								propDef.Name = caption;
								if (showAllSettings)
								{
									propDef.PropGroupId = propGroupControl.Value;
									propDef.DefaultAddOption = addOptionControl.SelectedValue;
									propDef.DefaultOverwriteOption = overwriteControl.SelectedValue;
									propDef.ReadOnly = readOnlyControl.Value;
									propDef.UserInput = userInputControl.Value;
								}
								// When the stored default was null, whitespace-only input becomes
								// null; otherwise the input is only trimmed. Example: "  " with a
								// previous null gives null, while "  " with a previous "x" gives
								// "".
								textProp.DefaultValue = defaultValue;
								repeat = false;
							}
						}
						break;

					// Datum
					case PropertyDefinitionType.DateTimePropDef:
						{
							// Erben
							var dateProp = propDef as DateTimePropDef;
							if (dateProp == null)
							{
								return false;
							}
							// This control is disposed in the finally block, so it is released on
							// every exit path: OK, cancel, a return and each continue.
							var dynamicDateControl =
								new DynamicDateValue(Groups.Instance.TryGetGroup(propDef.GroupId), dateProp.DefaultValue ?? new DynamicDateSettings())
									{
										Caption = ResourceStrings.Get("PropertyDefinition.DefaultValue")
									};
							try
							{
								var increaseOnlyControl = new BoolValue(dateProp.IncreaseOnly) { Caption = ResourceStrings.Get("PropertyDefinition.IncreaseOnly") };
								// Null when not all settings are shown. The format check and the
								// write-back below are guarded by showAllSettings for this reason.
								var formatControl =
									!showAllSettings ? null : new StringValue(StringValue.Type.NullableSingleLineWithDataSource, 255, true)
														{
															Caption = ResourceStrings.Get("PropertyDefinition.Format"),
															DataSource = new[]
																		{
																			new NamedString("D", ResourceStrings.Get("PropertyDefinition.DateTimeFormatCaption.LongDate"), ResourceStrings.Get("PropertyDefinition.DateTimeFormatToolTip.LongDate")),
																			new NamedString("d", ResourceStrings.Get("PropertyDefinition.DateTimeFormatCaption.ShortDate"), ResourceStrings.Get("PropertyDefinition.DateTimeFormatToolTip.ShortDate")),
																			new NamedString("g", ResourceStrings.Get("PropertyDefinition.DateTimeFormatCaption.GeneralShort"), ResourceStrings.Get("PropertyDefinition.DateTimeFormatToolTip.GeneralShort"))
																		},
															Value = dateProp.Format
														};
								var par =
									!showAllSettings ? dynamicDateControl.WrapInArray() : new InputValue[]
										                                                       {
											                                                       propGroupControl,
											                                                       addOptionControl,
											                                                       overwriteControl,
											                                                       readOnlyControl,
											                                                       increaseOnlyControl,
											                                                       userInputControl,
											                                                       dynamicDateControl,
											                                                       formatControl
										                                                       };
								using (
									var dialog =
										new InputDialog(
											par,
											InputDialogBase.InputType.SingleLineTextAndProps)
											{
												TextBoxValue = propDef.Name,
												TextBoxMaxLength = 255,
												Image = Images32.Properties,
												DialogTitle = dialogTitle,
												Description = ResourceStrings.Get("EditPropDefDialog.Description"),
												DialogHelpText = helpText
											})
								{
									if (dialog.ShowDialog() != DialogResult.OK)
									{
										return false;
									}

									string caption = dialog.TextBoxValue.TrimToNull();
									if (caption == null)
									{
										TorviviaMessageBox.ShowInfo("EditPropDefDialog.NoName", MessageBoxIcon.Asterisk);
										repeat = true;
										continue;
									}
									// An empty format skips validation. A non-empty one must pass
									// IsValidDateTimeFormat, or the dialog is shown again.
									if (showAllSettings && !formatControl.Value.IsNullOrEmpty())
									{
										if (!formatControl.Value.IsValidDateTimeFormat())
										{
											TorviviaMessageBox.ShowInfo("EditPropDefDialog.WrongFormat", MessageBoxIcon.Asterisk);
											repeat = true;
											continue;
										}
									}
									// die Liste ist immer editierbar
									// erst ganz am ende setzen, damit sie bei Schleifendurchgängen und abbruch nicht verändert ist
									propDef.Name = caption;
									if (showAllSettings)
									{
										propDef.PropGroupId = propGroupControl.Value;
										propDef.DefaultAddOption = addOptionControl.SelectedValue;
										propDef.DefaultOverwriteOption = overwriteControl.SelectedValue;
										propDef.ReadOnly = readOnlyControl.Value;
										propDef.UserInput = userInputControl.Value;
										// An empty format is stored as null.
										dateProp.Format = formatControl.Value.EmptyToNull();
										dateProp.IncreaseOnly = increaseOnlyControl.Value;
									}
									// The dynamic default comes from the control's Settings; a
									// previous null default was shown as a new
									// DynamicDateSettings.
									dateProp.DefaultValue = dynamicDateControl.Settings;
									repeat = false;
								}
							}
							finally
							{
								if (dynamicDateControl != null)
								{
									dynamicDateControl.Dispose();
								}
							}
						}
						break;

					// Zähler und Nummer
					case PropertyDefinitionType.LongPropDef:
						{
							// Erben
							var longProp = propDef as LongPropDef;
							if (longProp == null)
							{
								return false;
							}

							// Es gibt eine separate Property-Type für Zähler, deshalb getrennt behandeln.
							// Im Falle eines Zählers, ist der Wert ein um die Anzahl der Dezimalstelen multipliziertes Long
							// wird der Wert des Zählers zum zeigen berechnet statt dem abgespeicherten Wert 
							// im Falle einer normalen Nummer, können die Einstellungen an den Dezimalstellen (max, anzahl fixer) werden nicht gemacht, so dass nur die Image-Einstellung notwendig ist
							var isCounter = longProp is CounterPropDef;

							// For counters the stored default is scaled by 10 per decimal place,
							// while the dialog shows the unscaled whole number.
							long? defaultValue;
							if (isCounter)
							{
								// den multiplizierten defaultValue herrausrechnen für das Anzeigefeld
								long displayed = longProp.DefaultValue ?? 0;
								// The loop runs DecimalPlaces times. Example: 2 places and a
								// stored 12345 give 12345 / 10 / 10 = 123; the integer division
								// drops the 45.
								for (int iMult = longProp.DecimalPlaces; --iMult >= 0;)
								{
									displayed /= 10;
								}
								defaultValue = displayed;
							}
							else
							{
								defaultValue = longProp.DefaultValue;
							}

							// Counters are edited with zero decimal places, because the scaling is
							// done here. Plain numbers use their own decimal places.
							var longValueControl =
								new LongValue(defaultValue, isCounter ? ( byte ) 0 : longProp.DecimalPlaces, longProp.Format, !isCounter)
									{
										Caption = ResourceStrings.Get("PropertyDefinition.DefaultValue")
									};

							// No format field for counters or when settings are hidden. A null
							// here also skips the format validation further down.
							var formatControl =
								!showAllSettings || isCounter ? null :
								new StringValue(StringValue.Type.NullableSingleLineWithDataSource, 255, true)
									{
										Caption = ResourceStrings.Get("PropertyDefinition.Format"),
										DataSource = new[]
									                 	{
									                 		new NamedString("#0", ResourceStrings.Get("PropertyDefinition.NumberFormatCaption.Digit"), ResourceStrings.Get("PropertyDefinition.NumberFormatToolTip.Digit")),
									                 		new NamedString("#,0.00 €", ResourceStrings.Get("PropertyDefinition.NumberFormatCaption.Currency"), ResourceStrings.Get("PropertyDefinition.NumberFormatToolTip.Currency")),
									                 		new NamedString("#,0.####", ResourceStrings.Get("PropertyDefinition.NumberFormatCaption.Number"), ResourceStrings.Get("PropertyDefinition.NumberFormatToolTip.Number"))
									                 	},
										Value = longProp.Format
									};

							// A counter with all settings shown offers only the group and the
							// default value. Its other options are therefore not written back
							// further down.
							var par = !showAllSettings ? longValueControl.WrapInArray() : isCounter ? new InputValue[]
									                                                                  {
										                                                                  propGroupControl,
										                                                                  longValueControl
									                                                                  } : new InputValue[]
										                                                                       {
											                                                                       propGroupControl,
											                                                                       addOptionControl,
											                                                                       overwriteControl,
											                                                                       readOnlyControl,
											                                                                       userInputControl,
											                                                                       longValueControl,
											                                                                       formatControl
										                                                                       };
							using (
								var dialog = new InputDialog(par, InputDialogBase.InputType.SingleLineTextAndProps)
									                       {
										                       TextBoxValue = propDef.Name,
										                       TextBoxMaxLength = 255,
										                       Image = Images32.Properties,
										                       DialogTitle = dialogTitle,
										                       Description = ResourceStrings.Get("EditPropDefDialog.Description"),
										                       DialogHelpText = helpText
									                       })
							{
								if (dialog.ShowDialog() != DialogResult.OK)
								{
									return false;
								}

								string caption = dialog.TextBoxValue.TrimToNull();
								if (caption == null)
								{
									TorviviaMessageBox.ShowInfo("EditPropDefDialog.NoName", MessageBoxIcon.Asterisk);
									repeat = true;
									continue;
								}
								// Rejects a format that decimal.ToString refuses, and also a C or
								// c followed by at most two digits, by throwing FormatException
								// into the same handler.
								if (formatControl != null && formatControl.Value != null)
								{
									try
									{
										if (System.Text.RegularExpressions.Regex.IsMatch(formatControl.Value, "\\A[Cc][0-9]{0,2}\\z"))
										{
											throw new FormatException();
										}
										// Formatting a dummy zero is only a probe: an invalid
										// pattern throws FormatException here.
										decimal dummy = 0;
										dummy.ToString(formatControl.Value);
									}
									catch (FormatException)
									{
										TorviviaMessageBox.ShowInfo("EditPropDefDialog.WrongFormat", MessageBoxIcon.Asterisk);
										repeat = true;
										continue;
									}
								}

								// die Liste ist immer editierbar
								// erst ganz am ende setzen, damit sie bei Schleifendurchgängen und abbruch nicht verändert ist
								propDef.Name = caption;
								if (showAllSettings)
								{
									propDef.PropGroupId = propGroupControl.Value;
									if (!isCounter)
									{
										propDef.DefaultAddOption = addOptionControl.SelectedValue;
										propDef.DefaultOverwriteOption = overwriteControl.SelectedValue;
										propDef.ReadOnly = readOnlyControl.Value;
										propDef.UserInput = userInputControl.Value;
										longProp.Format = formatControl.Value;
									}
								}
								if (isCounter )
								{
									// den Default noch mit 10 pro Dezimalstelle multiplizieren, bevor er im LongPropDef abgespeichert wird
									long newDefaultValue = longValueControl.Value.GetValueOrDefault();
									try
									{
										// Scales back by 10 per decimal place. The multiplication
										// is checked, so a value too large for long raises
										// OverflowException. Example: 123 with 2 places gives
										// 12300.
										for (int iMult = longProp.DecimalPlaces; --iMult >= 0;)
										{
											newDefaultValue = checked(newDefaultValue * 10);
										}
										// If the shown value is unchanged, the original stored
										// value is kept, so the digits dropped for display are not
										// lost. Example: 123 again keeps 12345 rather than 12300.
										if (longValueControl.Value.GetValueOrDefault() == defaultValue.GetValueOrDefault())
										{
											newDefaultValue = longProp.DefaultValue.GetValueOrDefault();
										}
										// A counter default may not go below the stored value.
										// Example: stored 12345, entering 122 gives 12200, which
										// is rejected with the same message as an overflow.
										if (newDefaultValue < longProp.DefaultValue.GetValueOrDefault())
										{
											// ein kleinerer Wert als der bisherige wird wie ein Overflow behandelt
											throw new OverflowException();
										}
									}
									catch (OverflowException)
									{
										TorviviaMessageBox.ShowInfo("EditPropDefDialog.WrongDefaultValue", MessageBoxIcon.Asterisk);
										repeat = true;
										continue;
									}
									// Plain numbers store the control value as is, null included;
									// counters store the scaled result.
									longProp.DefaultValue = newDefaultValue;
								}
								else
								{
									longProp.DefaultValue = longValueControl.Value;
								}
								repeat = false;
							}
						}
						break;

					// Selektionsliste
					case PropertyDefinitionType.SelectionPropDef:
						{
							// Erben
							var selectionProp = propDef as SelectionPropDef;
							if (selectionProp == null)
							{
								return false;
							}

							// The option controls are created with fixed defaults and then
							// overwritten from selectionProp, so they show the definition's
							// current state.
							var selectionValue = new SelectionValue(propDef, false);
							var selectionNotationControl = new EnumComboBoxValue<SelectionNotation>(SelectionNotation.Value) { Caption = ResourceStrings.Get("PropertyDefinition.DisplayStyle") };
							var selectionStyle = new EnumComboBoxValue<SelectionStyle>(SelectionStyle.All) { Caption = ResourceStrings.Get("PropertyDefinition.SelectionStyle") };
							var selectionAmount = new EnumComboBoxValue<SelectionAmount>(SelectionAmount.Single) { Caption = ResourceStrings.Get("PropertyDefinition.SelectionAmount") };

							addOptionControl.SelectedValue = propDef.DefaultAddOption;
							overwriteControl.SelectedValue = propDef.DefaultOverwriteOption;
							selectionNotationControl.SelectedValue = selectionProp.SelectionNotation;
							selectionStyle.SelectedValue = selectionProp.InnerNodeSelectable ? SelectionStyle.All : SelectionStyle.Endpoints;
							// A MaxSelect of 1 means single selection; any other value is shown as
							// multi.
							selectionAmount.SelectedValue = selectionProp.MaxSelect == 1 ? SelectionAmount.Single : SelectionAmount.Multi;
							selectionValue.SelectionStyle = selectionStyle.SelectedValue;
							selectionValue.SelectionAmount = selectionAmount.SelectedValue;
							var cbSelection = selectionAmount.Control as ComboBox;
							if (cbSelection != null)
							{
								// Switching to single selection while more than one child node is
								// checked shows a message, resets the combo box to index 1 and
								// leaves the SelectionValue mode unchanged.
								cbSelection.SelectedIndexChanged +=
									delegate
										{
											if (selectionAmount.SelectedValue == SelectionAmount.Single)
											{
												if (selectionValue.CheckedItemsChildNodes.Count > 1)
												{
													TorviviaMessageBox.ShowInfo("InputDialog.SelectionSingleModeMultiValues", MessageBoxIcon.Asterisk);
													cbSelection.SelectedIndex = 1;
													return;
												}
												selectionValue.SelectionAmount = selectionAmount.SelectedValue;

											}
											else
											{
												selectionValue.SelectionAmount = selectionAmount.SelectedValue;
											}
										};
								var cbStyle = selectionStyle.Control as ComboBox;
								// Switching to endpoint style is refused while any checked entry
								// has the flag false. The message is shown, the combo box goes
								// back to index 0, and the SelectionValue style stays the same.
								if (cbStyle != null)
								cbStyle.SelectedIndexChanged +=
									delegate
										{
											if (selectionStyle.SelectedValue == SelectionStyle.Endpoints)
											{
												Dictionary<Guid, bool> checkedItems = selectionValue.CheckedItemsChildNodes;
												if (checkedItems.Count(i => !i.Value) > 0)
												{
													TorviviaMessageBox.ShowInfo("InputDialog.SelectionEndpointModeValues", MessageBoxIcon.Asterisk);
													cbStyle.SelectedIndex = 0;
													return;
												}
												selectionValue.SelectionStyle = selectionStyle.SelectedValue;
											}
											else
											{
												selectionValue.SelectionStyle = selectionStyle.SelectedValue;
											}
										};
							}

							// A copy of the stored defaults, used by AddToTree to check the
							// matching rows.
							var defaultSelectedIds = new List<Guid>();

							if (selectionProp.DefaultSelectedIds != null)
							{
								defaultSelectedIds.AddRange(selectionProp.DefaultSelectedIds);
							}

							// Group-member lists hide the notation and style controls. Their
							// preloaded values are still written back after OK.
							var par = selectionProp.SelectionDefType != SelectionDefinitionType.GroupMembers
								          ? new InputValue[]
									            {
										            propGroupControl,
										            addOptionControl,
										            overwriteControl,
										            readOnlyControl,
										            userInputControl,
										            selectionNotationControl,
										            selectionAmount,
										            selectionStyle
									            }
								          : new InputValue[]
									            {
										            propGroupControl,
										            addOptionControl,
										            overwriteControl,
										            readOnlyControl,
										            userInputControl,
										            selectionAmount
									            };

							// With all settings the dialog shows the options and a name box beside
							// the tree; otherwise it shows only the tree.
							using (
							var dialog = showAllSettings ? new InputDialog(par, selectionValue.Control)
								                         {
									                         Image = Images32.Properties,
									                         DialogTitle = dialogTitle,
									                         Description = ResourceStrings.Get("EditSelectionFieldDialog.Description"),
									                         DialogHelpText = helpText,
									                         TextBoxValue = selectionProp.Name,
									                         TextBoxMaxLength = 255
								                         } : new InputDialog(selectionValue.Control)
									                             {
										                             Image = Images32.Properties,
										                             DialogTitle = dialogTitle,
										                             Description = ResourceStrings.Get("EditSelectionFieldDialog.Description"),
										                             DialogHelpText = helpText
									                             })
							{
								// A list based on another definition shows that source's caption,
								// taken from propGroupCaption.
								if (selectionProp.MainPropDefId.IsNotEmpty())
								{
									dialog.SettingsDescription = string.Format(ResourceStrings.Get("InputDialog.PropertiesLabelBasedOnField"), propGroupCaption);
								}

								// Only lists that own their values (no MainPropDefId, type
								// SelectionDefinition) get an editable tree. It starts with one
								// empty row when no nodes exist yet, or is filled from the stored
								// nodes.
								if (selectionProp.MainPropDefId.IsEmpty() && selectionProp.SelectionDefType == SelectionDefinitionType.SelectionDefinition)
								{
									if (selectionProp.SelectionValueNodes == null)
									{
										var treeDesignerSelectionValue = new TreeDesignerSelectionValue { MainDesignerControl = selectionValue.TreeDesigner, Padding = Padding.Empty };
										selectionValue.TreeDesigner.AddRow(treeDesignerSelectionValue);
									}
									else
									{
										AddToTree(selectionProp.SelectionValueNodes, selectionValue.TreeDesigner, defaultSelectedIds);
									}
								}

								// While a TreeDesignerControl has focus, OK adds a vertical button
								// to its menu control and the delegate reports false. For any
								// other active control it reports true.
								dialog.OkAction =
									delegate( InputDialogGBase<bool> idialog )
										{
											var activeControl = idialog.ActiveControl;
											if (activeControl != null)
											{
												var treeDesigner = activeControl as TreeDesignerControl;
												if (treeDesigner != null)
												{
													treeDesigner.MenuControl.AddVerticalButton();
													return false;
												}
											}
											return true;
										};

								if (dialog.ShowDialog() != DialogResult.OK)
								{
									return false;
								}

								// Duplicate value names are rejected with a message and the dialog
								// loop runs again.
								if (selectionValue.CheckDoubleNames())
								{
									TorviviaMessageBox.ShowInfo("InputDialog.SelectionDoubleEntries", MessageBoxIcon.Asterisk);
									repeat = true;
									continue; // damit kann der Benutzer die Doppelten Einträge ändern
								}

								// die Liste ist immer editierbar
								// erst ganz am ende setzen, damit sie bei Schleifendurchgängen und abbruch nicht verändert ist
								repeat = false;
								// The name is taken from the text box only when the name box was
								// shown.
								if (showAllSettings)
								{
									selectionProp.Name = dialog.TextBoxValue;
								}
								// The stored nodes are passed in so SelValNode can keep nodes
								// missing from the edited tree as inactive entries.
								if (selectionProp.MainPropDefId.IsEmpty() && selectionProp.SelectionDefType == SelectionDefinitionType.SelectionDefinition)
								{
									selectionProp.SelectionValueNodes = SelValNode.GetSelectionValueNodes(selectionValue.TreeDesigner, selectionProp.SelectionValueNodes);
								}
								// Unlike the other types, these option values are written back
								// even without showAllSettings, from the controls preloaded with
								// propDef's values.
								propDef.PropGroupId = propGroupControl.Value;
								propDef.DefaultAddOption = addOptionControl.SelectedValue;
								propDef.DefaultOverwriteOption = overwriteControl.SelectedValue;
								propDef.ReadOnly = readOnlyControl.Value;
								propDef.UserInput = userInputControl.Value;
								// The checked node ids become the new default selection.
								selectionProp.DefaultSelectedIds = selectionValue.CheckedItemsChildNodes.Keys.ToArray(NullOrEmptyConversion.NoConversion);
								selectionProp.SelectionNotation = selectionNotationControl.SelectedValue;
								// Single is stored as MaxSelect 1, multi as 0; the reverse mapping
								// is at the preload above.
								selectionProp.MaxSelect = selectionAmount.SelectedValue == SelectionAmount.Single ? 1 : 0;
								selectionProp.InnerNodeSelectable = selectionStyle.SelectedValue == SelectionStyle.All;
							}
						}
						break;

					default:
						// Any other definition type has no dialog and throws.
						throw new NotSupportedValueException<PropertyDefinitionType>(propDef.PropType);
						}

				// Gehört die Option zu einer neuen Gruppe
				if (propDef.PropGroupId == ComboBoxValue.NewGuid)
				{
					// Reached when the "new group" entry was chosen. A group is created for the
					// definition's GroupId, and a missing result or empty id ends the edit with
					// false. By then propDef already holds the dialog's other values.
					var legalBody = new PropertyGroup(propDef.GroupId);

					var newPropGroup = PropGroup.AddOrEditPropGroup(legalBody, true, false);
					if (newPropGroup == null || newPropGroup.Id.IsEmpty())
					{
						return false;
					}
					propDef.PropGroupId = newPropGroup.Id;
				}
			} while (repeat);
			// Only reached after a pass that ended with repeat false. The method returns true or
			// false and never null.
			return true;

		}

		// baut den der Tree mit den alten Werten vor auf (falls vorhanden)
		private static void AddToTree(SelectionValueNode[] nodes, TreeDesignerControl control, ICollection<Guid> checkedIds)
		{
			// A null control or an empty node array ends the recursion.
			if (control == null || nodes.IsNullOrEmpty())
			{
				return;
			}
			// Collects the rows of one nested level, indented 20 pixels more than the parent's
			// left padding.
			var infoBlock =
				new TreeDesignerControl
				{
					Padding = new Padding(control.Padding.Left + 20, 0, 0, 0)
				};
            // At the top level (the control is its own main designer) rows are appended directly;
            // below it they are gathered in infoBlock.
            var onlyValOrSubnodes = ReferenceEquals(control, control.MainDesignerControl);
			int pos = 0;
			foreach (var oldNode in nodes)
			{
				// Inactive nodes are skipped, and so is their whole subtree.
				if(oldNode.Active)
				{
					// A row is checked when its id is among the stored default ids.
					var treeDesignerSelectionValue = new TreeDesignerSelectionValue(oldNode.Value, oldNode.Id, checkedIds.Contains(oldNode.Id));
					if (onlyValOrSubnodes)
					{
						// Appended after the current last child, Childs.Length + 1.
						control.AddRow(treeDesignerSelectionValue, control.Childs.Length + 1);
					}
					else
					{
						// Inside the block, rows are numbered from 0 in node order.
						infoBlock.AddRow(treeDesignerSelectionValue, pos ++);
					}
					treeDesignerSelectionValue.MainDesignerControl = control.MainDesignerControl;
					// Recurses with the new row as parent, so its children end up in an indented
					// block below it.
					AddToTree(oldNode.Nodes, treeDesignerSelectionValue, checkedIds);
				}
			}
			// The collected block is appended to the parent as a single row, even when it holds no
			// rows.
			if (!onlyValOrSubnodes)
			{
				control.AddRow(infoBlock, control.Childs.Length + 1);
			}
		}

		/// <summary>
		/// Öffnet den Dialog für die Editierung einer Stempelfeld.
		/// </summary>
		/// <param name="propDef">Das Stempelfeld um dessen Editierung es geht.</param>
		public static void EditPropDef(PropertyDefinition propDef)
		{
			// A null definition is ignored without a dialog.
			if (propDef == null)
			{
				return;
			}
			// Kept because the dialog changes propDef.PropGroupId in place, and the comparison
			// below needs the old group.
			var propGroupId = propDef.PropGroupId;
			// Den InputDialog holen
			if (OpenPropDefInputDialog(propDef, ResourceStrings.Get("EditPropDefDialog.Title"), string.Empty, true) != true)
			{
				return;
			}
			// die PropertyDefinition updaten duch die neuen Werte (die neue PropDef wird vom Server direkt wieder ausgegeben, 
			// enthält also neue Änderungen die der Server am Stempelfeld gemacht hat)
			var response = ServiceClient.TorviviaServiceClient.UpdatePropertyDefinition(new UpdatePropertyDefinitionArg
                                                                                       {
                                                                                       		PropertyDefinition = propDef
                                                                                       });
			// On failure only an error is shown. The local propDef keeps the dialog's changes, and
			// no toolbox or cache refresh is done.
			if (response.Result != UpdatePropertyDefinitionResult.Successfully)
			{
				TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
				return;
			}
			// die Zuordnung zur Gruppe nochmal explizit updaten
			if (!propGroupId.Equals( propDef.PropGroupId ))
			{
				// A group change is also sent as its own move call. If the move fails, an error is
				// shown but the toolbox, stamp and cache refresh still runs.
				var response2 = ServiceClient.TorviviaServiceClient.MovePropDefsToPropGroup(new MovePropDefsToPropGroupArg
				                                                                           {
				                                                                           	GroupId = propDef.GroupId,
																										PropDefIds = propDef.Id.WrapInArray(),
				                                                                           	PropGroupId = propDef.PropGroupId,
				                                                                           });
				if (response2.Result != MovePropDefsToPropGroupResult.Successfully)
				{
					TorviviaMessageBox.ShowError("MovePropDefsToPropGroupResult.ErrorMovingPropDefsToPropGroup", true);
				}
			}

			// zeigt das neue Stempelfelds in der aktuell geöffneten Toolbox an
			Program.MainForm.Toolbox.Show(response.PropertyDefinition, null, true, ToolboxTab.None, false, null);

			// leert die Stempel der Gruppe
			GroupControl.ClearStamps(propDef.GroupId);
			// den Cache leeren
			Cache.PropertyDefinitions.Clear();

			// läd das neue Stempelfeld in den Cache
			Cache.PropertyDefinitions.Update(propDef.Id);

			// aktualisiert den Stempelbaum der Gruppe
			GroupControl.UpdateStampTree(propDef.GroupId);
		}

		/// <summary>
		/// Öffnet den Dialog für die Editierung einer Stempelfeld.
		/// </summary>
		public void EditPropDef()
		{
			// Edits the wrapped definition through the static overload.
			EditPropDef(_propDef);
		}

		/// <summary>
		/// Gibt die Liste der Platzhalter zurück, die angezeigt werden sollen.
		/// </summary>
		/// <param name="withInputbox">Soll der Inputbox-Platzhalter mit angezeigt werden?</param>
		public static NamedString[] GetStringValueMakros(bool withInputbox)
		{
			// Both arrays hold the same four placeholders in the same order; the input-box
			// placeholder is appended as a fifth only when withInputbox is true.
			return withInputbox
						? new[]
				                    	{
				                    		new NamedString(TorviviaStringTool.ToMakro("username", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.Username"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.Username")),
				                    		new NamedString(TorviviaStringTool.ToMakro("currentdate", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.CurrentDate"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.CurrentDate")),
				                    		new NamedString(TorviviaStringTool.ToMakro("currentdate", "yyyy.MM.dd HH:mm:ss"),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.CurrentDateCustomFormat"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.CurrentDateCustomFormat")),
				                    		new NamedString(TorviviaStringTool.ToMakro("previousvalue", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.PreviousValue"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.PreviousValue")),
										             new NamedString( TorviviaStringTool.ToMakro("inputbox", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.UserInputBox"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.UserInputBox"))
				                    	}
						: new[]
				                    	{
				                    		new NamedString(TorviviaStringTool.ToMakro("username", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.Username"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.Username")),
				                    		new NamedString(TorviviaStringTool.ToMakro("currentdate", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.CurrentDate"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.CurrentDate")),
				                    		new NamedString(TorviviaStringTool.ToMakro("currentdate", "yyyy.MM.dd HH:mm:ss"),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.CurrentDateCustomFormat"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.CurrentDateCustomFormat")),
				                    		new NamedString(TorviviaStringTool.ToMakro("previousvalue", null),
				                    		                ResourceStrings.Get("StampFieldMakro.Caption.PreviousValue"),
				                    		                ResourceStrings.Get("StampFieldMakro.ToolTip.PreviousValue"))
				                    	};
		}

		#endregion

		#region Nested Classes


		/// <summary>
		/// Merges the edited designer tree with the previously stored nodes into a new
		/// SelectionValueNode tree. Nodes that were removed in the designer are kept with Active
		/// set to false.
		/// </summary>
		private sealed class SelValNode
		{
			#region Fields
			private readonly Guid _id;
			private readonly string _value;
			private readonly bool _active;
			/// <summary>
			/// One dictionary shared by the root and all its nodes, mapping each node id to its
			/// node; the root itself sits under Guid.Empty.
			/// </summary>
			[NotNull]
			private readonly Dictionary<Guid, SelValNode> _byId;
			[NotNull]
			private readonly List<SelValNode> _subNodes = new List<SelValNode>();
			#endregion

			#region Constructors
			/// <summary>
			/// Root constructor. The designer's rows are added first and the old nodes merged
			/// afterwards, so only ids missing from the edited tree become inactive nodes.
			/// </summary>
			private SelValNode([NotNull] TreeDesignerControl treeDesignerControl, [CanBeNull] SelectionValueNode[] oldNodes)
			{
				_byId = new Dictionary<Guid, SelValNode>(GuidComparer.Instance) { { Guid.Empty, this } };
				AddChildNodes(treeDesignerControl);
				AddOldNodes(oldNodes);
			}

			/// <summary>
			/// Each node registers itself in the shared dictionary. Dictionary.Add throws
			/// ArgumentException if the id is already present.
			/// </summary>
			private SelValNode(Guid id, [NotNull]string value, [NotNull]Dictionary<Guid, SelValNode> byId, bool active = true)
			{
				_id = id;
				_value = value;
				_active = active;
				_byId = byId;
				byId.Add(id, this);
			}
			#endregion

			#region Methods
			private void AddValueNode([NotNull]TreeDesignerSelectionValue tdsv)
			{
				// Builds the node for one designer row and then its children, depth first.
				var subNode = new SelValNode(tdsv.Id, tdsv.Text, _byId);
				subNode.AddChildNodes(tdsv);
				_subNodes.Add(subNode);
			}
			private void AddChildNodes([NotNull]TreeDesignerControl treeDesignerControl)
			{
				TreeDesignerSelectionValue tdsv;
				// Direct value rows become children. Any other child, such as the indented block
				// built by AddToTree, contributes its value rows as children of this same node.
				foreach (var child in treeDesignerControl.Childs)
				{
					tdsv = child as TreeDesignerSelectionValue;
					if ( tdsv != null)
					{
						AddValueNode(tdsv);
					}
					else
					{
						foreach (var tdsvChild in child.Childs.OfType<TreeDesignerSelectionValue>())
						{
							AddValueNode(tdsvChild);
						}
					}
				}
			}

			private void AddOldNodes([CanBeNull]SelectionValueNode[] oldNodes)
			{
				// A null or empty array adds nothing.
				if (oldNodes.IsNullOrEmpty())
				{
					return;
				}
				foreach (var oldNode in oldNodes)
				{
					SelValNode currentSelValNode;
					// An id that is already known keeps its current node and place; only unknown
					// ids are added, as inactive children of this node.
					if (!_byId.TryGetValue(oldNode.Id, out currentSelValNode))
					{
						_subNodes.Add(currentSelValNode = new SelValNode(oldNode.Id, oldNode.Value, _byId, false));
					}
					// Old children are merged under whichever node now holds the id, found or
					// newly created.
					currentSelValNode.AddOldNodes(oldNode.Nodes);
				}
			}

			[NotNull]
			private static SelectionValueNode ToSelectionValueNode([NotNull]SelValNode node)
			{
				// Converts recursively. Child arrays use NullOrEmptyConversion.ToNull, while the
				// top level in GetSelectionValueNodes uses NoConversion.
				return new SelectionValueNode
					{
						Id = node._id,
						Value = node._value,
						Active = node._active,
						Nodes = node._subNodes.ToArray(ToSelectionValueNode, NullOrEmptyConversion.ToNull)
					};
			}
			#endregion

			#region Functions

			[NotNull]
			public static SelectionValueNode[] GetSelectionValueNodes([NotNull]TreeDesignerControl treeDesignerControl, [CanBeNull] SelectionValueNode[] oldNodes)
			{
				// Only the root's children are returned; the root is just the container that holds
				// the shared dictionary.
				return new SelValNode(treeDesignerControl, oldNodes)._subNodes.ToArray(ToSelectionValueNode, NullOrEmptyConversion.NoConversion);
			}
			#endregion


		}

		#endregion



	}
}
