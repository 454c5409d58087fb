/*
 * Fills the text, ruled-line, picture and DB tabs of the properties form from either a single
 * BaseItem or a multi-item ItemList, and recalculates the position text boxes when the
 * relative-alignment combo boxes change. Each init method first decides whether its tab applies,
 * then appends the matching page from tabPage and records that tab's index. For a selection,
 * fields are merged across items so that a value survives only where all contributing items agree,
 * and mixed values show as a blank combo entry or an empty box. The alignment handlers resolve the
 * chosen target part through getAbsoluteItem and pass both reference-point keys to the Util
 * conversion routines. The colour button writes the picked RGB into text boxes and then calls
 * convertRGBToCMYK.
 */
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Item.Dto;
using TorviTra.Properties;
using TorviTra.View;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorviTra.View
{
	public partial class PropPartsForm : Form
	{
		/// <summary>
		/// Builds the text attribute tab. It returns early unless the selection holds a JaldarelString
		/// or JaldarelVString, or the single BaseItem is a JaldarelString. With one item, the fields are
		/// copied straight from its DTO. With several items, each field keeps a value only when
		/// every contributing item agrees; otherwise it becomes EMPTY_VALUE or blank.
		/// </summary>
		private void initMojiZokuseiTabPage()
		{
			bool flag = false;
			if (this.ItemList != null)
			{
				// With a selection, the tab appears when any item is a JaldarelString or
				// JaldarelVString, even if the other items are of different types.
				flag = (Util.isClassInList(this.ItemList, typeof(JaldarelString)) || Util.isClassInList(this.ItemList, typeof(JaldarelVString)));
				if (!flag)
				{
					return;
				}
			}
			else if (!(this.BaseItem is JaldarelString))
			{
				return;
			}
			FontManager fontManager = FontManager.getInstance();
			// TabCount is read before the Add, so the stored index is the position the text page
			// takes; for example, with three tabs already present it becomes 3.
			this.mojiZokuseiTabIndex = this.propTabControl.TabCount;
			this.propTabControl.TabPages.Add(this.tabPage[3]);
			// A fresh DTO serves as the accumulator in the merge branch, while the single branch
			// replaces it with the item's own DTO, so the combo-box code below reads whichever one
			// applies.
			JaldarelStringDto baseItem = new JaldarelStringDto();
			if (this.BaseItem != null)
			{
				// This branch runs whenever BaseItem is set, even if ItemList is also set, and the
				// cast assumes its DTO is a JaldarelStringDto.
				baseItem = (JaldarelStringDto)this.BaseItem.BaseItem;
				// srcTextBox and the Japanese size box both start from FontSizeJ, and srcTextBox
				// is filled only in this single-item branch.
				this.srcTextBox.Text = Util.formatFloatString(baseItem.FontSizeJ, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.wabunFontSizeTextBox.Text = Util.formatFloatString(baseItem.FontSizeJ, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.wabunBaseLineTextBox.Text = Util.formatFloatString(baseItem.FontBaseJ, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.oubunFontSizeTextBox.Text = Util.formatFloatString(baseItem.FontSizeE, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.oubunBaseLineTextBox.Text = Util.formatFloatString(baseItem.FontBaseE, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.sujiFontSizeTextBox.Text = Util.formatFloatString(baseItem.FontSizeN, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.sujiBaseLineTextBox.Text = Util.formatFloatString(baseItem.FontBaseN, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				this.frontTextBox.Text = baseItem.PreString;
				this.stringTextBox.Text = baseItem.String;
				this.backTextBox.Text = baseItem.SfxString;
				// The up-down control holds only the magnitude of transform; its sign is carried
				// by the henkeiComboBox index chosen at the end of the method.
				this.henkeiNumericUpDown.Value = (decimal)Math.Abs(baseItem.transform);
				this.charSpacingTextBox.Text = Util.formatFloatString(baseItem.pitch, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
			else
			{
				// These start as EMPTY_VALUE so that, if no item contributes, the combo boxes
				// below show their blank entry.
				baseItem.FontNOJ = EMPTY_VALUE;
				baseItem.FontNOE = EMPTY_VALUE;
				baseItem.FontNON = EMPTY_VALUE;
				baseItem.ALINEMENT = EMPTY_VALUE;
				baseItem.StrDirection = EMPTY_VALUE;
				baseItem.ArrangeMent = EMPTY_VALUE;
				baseItem.transform = EMPTY_VALUE;
				// text to text10 hold the box contents for J size, J baseline, E size, E baseline,
				// N size, N baseline, prefix, main string, suffix and pitch, and are written out
				// together after the loop.
				string text = "";
				string text2 = "";
				string text3 = "";
				string text4 = "";
				string text5 = "";
				string text6 = "";
				string text7 = "";
				string text8 = "";
				string text9 = "";
				string text10 = "";
				// flag2 marks the first contributing item: its values are copied unconditionally,
				// and every later item is compared against what has been accumulated so far.
				bool flag2 = true;
				foreach (JaldarelItemBase current in this.ItemList)
				{
					// Items of any other type are skipped entirely and do not clear flag2.
					if (current is JaldarelString || current is JaldarelBlock)
					{
						JaldarelString jaldarelString = null;
						if (current is JaldarelString)
						{
							jaldarelString = (JaldarelString)current;
						}
						else
						{
							// A block counts only if it holds a string item, and it then
							// contributes a placeholder whose font numbers, alignment, direction,
							// arrangement and transform are EMPTY_VALUE, sizes are 0, and
							// baselines and pitch are int.MaxValue, so it clears most fields
							// unless the other contributors match those placeholder values.
							if (!(this.hasTargetTypeItem((JaldarelBlock)current, "JaldarelString")) && !(this.hasTargetTypeItem((JaldarelBlock)current, "JaldarelVString")))
							{
								continue;
							}
							jaldarelString = new JaldarelString(new JaldarelStringDto
							{
								FontNOJ = EMPTY_VALUE,
								FontNOE = EMPTY_VALUE,
								FontNON = EMPTY_VALUE,
								ALINEMENT = EMPTY_VALUE,
								StrDirection = EMPTY_VALUE,
								ArrangeMent = EMPTY_VALUE,
								transform = EMPTY_VALUE,
								FontSizeJ = 0,
								FontSizeE = 0,
								FontSizeN = 0,
								FontBaseJ = int.MaxValue,
								FontBaseE = int.MaxValue,
								FontBaseN = int.MaxValue,
								pitch = int.MaxValue,
								String = ""
							}, 1f);
						}
						// Example: FontNOJ values 4, 4, 7 over three strings give 4 after the
						// first two items, then EMPTY_VALUE; once cleared, the field stays
						// EMPTY_VALUE for the rest of the loop.
						if (flag2 || jaldarelString.BaseItem.FontNOJ == baseItem.FontNOJ)
						{
							baseItem.FontNOJ = jaldarelString.BaseItem.FontNOJ;
						}
						else
						{
							baseItem.FontNOJ = EMPTY_VALUE;
						}
						if (flag2 || jaldarelString.BaseItem.FontNOE == baseItem.FontNOE)
						{
							baseItem.FontNOE = jaldarelString.BaseItem.FontNOE;
						}
						else
						{
							baseItem.FontNOE = EMPTY_VALUE;
						}
						if (flag2 || jaldarelString.BaseItem.FontNON == baseItem.FontNON)
						{
							baseItem.FontNON = jaldarelString.BaseItem.FontNON;
						}
						else
						{
							baseItem.FontNON = EMPTY_VALUE;
						}
						// Sizes need both agreement and an accumulated size above zero. On the
						// first item the check reads the fresh DTO's initial size, and once a
						// placeholder's 0 has been stored, every later size check fails.
						if ((flag2 || jaldarelString.BaseItem.FontSizeJ == baseItem.FontSizeJ) && baseItem.FontSizeJ > 0)
						{
							baseItem.FontSizeJ = jaldarelString.BaseItem.FontSizeJ;
							text = Util.formatFloatString(baseItem.FontSizeJ, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
						}
						else
						{
							baseItem.FontSizeJ = EMPTY_VALUE;
							text = "";
						}
						if ((flag2 || jaldarelString.BaseItem.FontSizeE == baseItem.FontSizeE) && baseItem.FontSizeE > 0)
						{
							baseItem.FontSizeE = jaldarelString.BaseItem.FontSizeE;
							text3 = Util.formatFloatString(baseItem.FontSizeE, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
						}
						else
						{
							baseItem.FontSizeE = EMPTY_VALUE;
							text3 = "";
						}
						if ((flag2 || jaldarelString.BaseItem.FontSizeN == baseItem.FontSizeN) && baseItem.FontSizeN > 0)
						{
							baseItem.FontSizeN = jaldarelString.BaseItem.FontSizeN;
							text5 = Util.formatFloatString(baseItem.FontSizeN, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
						}
						else
						{
							baseItem.FontSizeN = EMPTY_VALUE;
							text5 = "";
						}
						// Baselines use int.MaxValue (2147483647) as their mixed marker instead of
						// EMPTY_VALUE, and a matching value equal to that marker, as a block
						// placeholder carries, still shows as an empty box.
						if (flag2 || jaldarelString.BaseItem.FontBaseJ == baseItem.FontBaseJ)
						{
							baseItem.FontBaseJ = jaldarelString.BaseItem.FontBaseJ;
							if (jaldarelString.BaseItem.FontBaseJ == 2147483647)
							{
								text2 = "";
							}
							else
							{
								text2 = Util.formatFloatString(baseItem.FontBaseJ, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
							}
						}
						else
						{
							baseItem.FontBaseJ = 2147483647;
							text2 = "";
						}
						if (flag2 || jaldarelString.BaseItem.FontBaseE == baseItem.FontBaseE)
						{
							baseItem.FontBaseE = jaldarelString.BaseItem.FontBaseE;
							if (jaldarelString.BaseItem.FontBaseE == 2147483647)
							{
								text4 = "";
							}
							else
							{
								text4 = Util.formatFloatString(baseItem.FontBaseE, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
							}
						}
						else
						{
							baseItem.FontBaseE = 2147483647;
							text4 = "";
						}
						if (flag2 || jaldarelString.BaseItem.FontBaseN == baseItem.FontBaseN)
						{
							baseItem.FontBaseN = jaldarelString.BaseItem.FontBaseN;
							if (jaldarelString.BaseItem.FontBaseN == 2147483647)
							{
								text6 = "";
							}
							else
							{
								text6 = Util.formatFloatString(baseItem.FontBaseN, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
							}
						}
						else
						{
							baseItem.FontBaseN = 2147483647;
							text6 = "";
						}
						// Strings are compared with Equals, which is ordinal and case-sensitive,
						// and a mismatch stores an empty string rather than EMPTY_VALUE.
						if (flag2 || jaldarelString.BaseItem.PreString.Equals(baseItem.PreString))
						{
							baseItem.PreString = jaldarelString.BaseItem.PreString;
							text7 = jaldarelString.BaseItem.PreString;
						}
						else
						{
							baseItem.PreString = "";
							text7 = "";
						}
						if (flag2 || jaldarelString.BaseItem.String.Equals(baseItem.String))
						{
							baseItem.String = jaldarelString.BaseItem.String;
							text8 = jaldarelString.BaseItem.String;
						}
						else
						{
							baseItem.String = "";
							text8 = "";
						}
						if (flag2 || jaldarelString.BaseItem.SfxString.Equals(baseItem.SfxString))
						{
							baseItem.SfxString = jaldarelString.BaseItem.SfxString;
							text9 = jaldarelString.BaseItem.SfxString;
						}
						else
						{
							baseItem.SfxString = "";
							text9 = "";
						}
						if (flag2 || jaldarelString.BaseItem.ALINEMENT == baseItem.ALINEMENT)
						{
							baseItem.ALINEMENT = jaldarelString.BaseItem.ALINEMENT;
						}
						else
						{
							baseItem.ALINEMENT = EMPTY_VALUE;
						}
						if (flag2 || jaldarelString.BaseItem.StrDirection == baseItem.StrDirection)
						{
							baseItem.StrDirection = jaldarelString.BaseItem.StrDirection;
						}
						else
						{
							baseItem.StrDirection = EMPTY_VALUE;
						}
						if (flag2 || jaldarelString.BaseItem.ArrangeMent == baseItem.ArrangeMent)
						{
							baseItem.ArrangeMent = jaldarelString.BaseItem.ArrangeMent;
						}
						else
						{
							baseItem.ArrangeMent = EMPTY_VALUE;
						}
						// An item pitch of int.MaxValue, as in a block placeholder, is stored as
						// EMPTY_VALUE with an empty box, unlike the baselines, which keep
						// int.MaxValue.
						if (flag2 || jaldarelString.BaseItem.pitch == baseItem.pitch)
						{
							if (jaldarelString.BaseItem.pitch == 2147483647)
							{
								baseItem.pitch = EMPTY_VALUE;
								text10 = "";
							}
							else
							{
								baseItem.pitch = jaldarelString.BaseItem.pitch;
								text10 = Util.formatFloatString(baseItem.pitch, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
							}
						}
						else
						{
							baseItem.pitch = EMPTY_VALUE;
							text10 = "";
						}
						if (flag2 || jaldarelString.BaseItem.transform == baseItem.transform)
						{
							baseItem.transform = jaldarelString.BaseItem.transform;
						}
						else
						{
							baseItem.transform = EMPTY_VALUE;
						}
						// The flag is cleared only after a contributing item, so skipped types and
						// blocks without strings leave the next real contributor treated as the
						// first.
						flag2 = false;
					}
				}
				// A mixed field gets a blank entry keyed by EMPTY_VALUE at index 0, selected now;
				// the list fill below appends the real choices after it and moves the selection
				// only on a key match.
				if (baseItem.FontNOJ == EMPTY_VALUE)
				{
					this.wabunFontComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.wabunFontComboBox.SelectedIndex = 0;
				}
				if (baseItem.FontNOE == EMPTY_VALUE)
				{
					this.oubunFontComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.oubunFontComboBox.SelectedIndex = 0;
				}
				if (baseItem.FontNON == EMPTY_VALUE)
				{
					this.sujiFontComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.sujiFontComboBox.SelectedIndex = 0;
				}
				if (baseItem.ALINEMENT == EMPTY_VALUE)
				{
					this.stringPositionComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.stringPositionComboBox.SelectedIndex = 0;
				}
				if (baseItem.StrDirection == EMPTY_VALUE)
				{
					this.textDirectionComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.textDirectionComboBox.SelectedIndex = 0;
				}
				if (baseItem.ArrangeMent == EMPTY_VALUE)
				{
					this.charPacementComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.charPacementComboBox.SelectedIndex = 0;
				}
				if (baseItem.transform == EMPTY_VALUE)
				{
					this.henkeiComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.henkeiComboBox.SelectedIndex = 0;
				}
				else
				{
					// When all items share a transform, its magnitude goes to the up-down control,
					// as in the single-item branch.
					this.henkeiNumericUpDown.Value = (decimal)Math.Abs(baseItem.transform);
				}
				// The boxes are written only once after the loop, so each shows the state left by
				// the last contributing item's comparison.
				this.wabunFontSizeTextBox.Text = text;
				this.wabunBaseLineTextBox.Text = text2;
				this.oubunFontSizeTextBox.Text = text3;
				this.oubunBaseLineTextBox.Text = text4;
				this.sujiFontSizeTextBox.Text = text5;
				this.sujiBaseLineTextBox.Text = text6;
				this.frontTextBox.Text = text7;
				this.stringTextBox.Text = text8;
				this.backTextBox.Text = text9;
				this.charSpacingTextBox.Text = text10;
			}
			// srcFontComboBox always starts with an empty entry at index 0, and that entry stays
			// selected because nothing below reselects this combo.
			this.srcFontComboBox.Items.Add(new ItemValue("", ""));
			this.srcFontComboBox.SelectedIndex = 0;
			// When FontManager reports failure, the font lists are not filled and all four font
			// combos are disabled, leaving only the entries added above.
			if (fontManager.FaildFlg)
			{
				this.srcFontComboBox.Enabled = false;
				this.wabunFontComboBox.Enabled = false;
				this.oubunFontComboBox.Enabled = false;
				this.sujiFontComboBox.Enabled = false;
			}
			else
			{
				if (fontManager.ASSORTLIST != null)
				{
					// Each assortment entry's key joins the J, E and N font numbers with commas,
					// with sName as the shown text; for example, lJFontNo 12, lEFontNo 3 and
					// lNFontNo 7 give the key "12,3,7".
					foreach (DTCTBL2.FontTbl.tFontTbl tFontTbl in fontManager.ASSORTLIST)
					{
						StringBuilder stringBuilder = new StringBuilder();
						stringBuilder.Append(tFontTbl.lJFontNo);
						stringBuilder.Append(",");
						stringBuilder.Append(tFontTbl.lEFontNo);
						stringBuilder.Append(",");
						stringBuilder.Append(tFontTbl.lNFontNo);
						ItemValue value = new ItemValue(stringBuilder.ToString(), tFontTbl.sName);
						this.srcFontComboBox.Items.Add(value);
					}
				}
				if (fontManager.FONTJLIST != null)
				{
					// Fonts are listed in ascending lID order, and the entry whose lID text equals
					// the DTO's FontNOJ text is selected; with no match, any earlier selection is
					// kept.
					IOrderedEnumerable<DTCTBL2.FontTbl.tFontTbl> orderedEnumerable = Enumerable.OrderBy<DTCTBL2.FontTbl.tFontTbl, long>(fontManager.FONTJLIST, (DTCTBL2.FontTbl.tFontTbl a) => a.lID);
					foreach (DTCTBL2.FontTbl.tFontTbl current2 in orderedEnumerable)
					{
						DTCTBL2.FontTbl.tFontTbl tFontTbl2 = current2;
						long lID = tFontTbl2.lID;
						ItemValue itemValue = new ItemValue(lID.ToString(), tFontTbl2.sName);
						this.wabunFontComboBox.Items.Add(itemValue);
						if (itemValue.Key.Equals(baseItem.FontNOJ.ToString()))
						{
							this.wabunFontComboBox.SelectedIndex = this.wabunFontComboBox.Items.Count - 1;
						}
					}
				}
				if (fontManager.FONTELIST != null)
				{
					IOrderedEnumerable<DTCTBL2.FontTbl.tFontTbl> orderedEnumerable2 = Enumerable.OrderBy<DTCTBL2.FontTbl.tFontTbl, long>(fontManager.FONTELIST, (DTCTBL2.FontTbl.tFontTbl a) => a.lID);
					foreach (DTCTBL2.FontTbl.tFontTbl current3 in orderedEnumerable2)
					{
						DTCTBL2.FontTbl.tFontTbl tFontTbl3 = current3;
						long lID2 = tFontTbl3.lID;
						ItemValue itemValue2 = new ItemValue(lID2.ToString(), tFontTbl3.sName);
						this.oubunFontComboBox.Items.Add(itemValue2);
						if (itemValue2.Key.Equals(baseItem.FontNOE.ToString()))
						{
							this.oubunFontComboBox.SelectedIndex = this.oubunFontComboBox.Items.Count - 1;
						}
					}
				}
				if (fontManager.FONTNLIST != null)
				{
					IOrderedEnumerable<DTCTBL2.FontTbl.tFontTbl> orderedEnumerable3 = Enumerable.OrderBy<DTCTBL2.FontTbl.tFontTbl, long>(fontManager.FONTNLIST, (DTCTBL2.FontTbl.tFontTbl a) => a.lID);
					foreach (DTCTBL2.FontTbl.tFontTbl current4 in orderedEnumerable3)
					{
						DTCTBL2.FontTbl.tFontTbl tFontTbl4 = current4;
						long lID3 = tFontTbl4.lID;
						ItemValue itemValue3 = new ItemValue(lID3.ToString(), tFontTbl4.sName);
						this.sujiFontComboBox.Items.Add(itemValue3);
						if (itemValue3.Key.Equals(baseItem.FontNON.ToString()))
						{
							this.sujiFontComboBox.SelectedIndex = this.sujiFontComboBox.Items.Count - 1;
						}
					}
				}
			}
			// If no key matches, index 0 is forced below, which is the blank entry for a mixed
			// selection and otherwise the first position choice.
			string alignmentKey = baseItem.ALINEMENT.ToString();
			foreach (ItemValue current5 in this.PositionEnumList)
			{
				this.stringPositionComboBox.Items.Add(current5);
				if (current5.Key.Equals(alignmentKey))
				{
					this.stringPositionComboBox.SelectedIndex = this.stringPositionComboBox.Items.Count - 1;
				}
			}
			if (this.stringPositionComboBox.SelectedIndex == -1)
			{
				this.stringPositionComboBox.SelectedIndex = 0;
			}
			// Direction and character placement follow the same pattern: append every choice,
			// select a key match, otherwise fall back to index 0.
			foreach (ItemValue current6 in this.TextDirectionList)
			{
				this.textDirectionComboBox.Items.Add(current6);
				if (current6.Key.Equals(baseItem.StrDirection.ToString()))
				{
					this.textDirectionComboBox.SelectedIndex = this.textDirectionComboBox.Items.Count - 1;
				}
			}
			if (this.textDirectionComboBox.SelectedIndex == -1)
			{
				this.textDirectionComboBox.SelectedIndex = 0;
			}
			foreach (ItemValue current7 in this.CharPacementList)
			{
				this.charPacementComboBox.Items.Add(current7);
				if (current7.Key.Equals(baseItem.ArrangeMent.ToString()))
				{
					this.charPacementComboBox.SelectedIndex = this.charPacementComboBox.Items.Count - 1;
				}
			}
			if (this.charPacementComboBox.SelectedIndex == -1)
			{
				this.charPacementComboBox.SelectedIndex = 0;
			}
			foreach (ItemValue current8 in this.HenkeiTypeList)
			{
				this.henkeiComboBox.Items.Add(current8);
			}
			// The sign of transform picks the henkeiComboBox index: 0 gives 1, a positive value
			// gives 2, and anything else gives 0. The indices count all items in the combo,
			// including any blank entry added for a mixed selection.
			if (baseItem.transform == 0)
			{
				this.henkeiComboBox.SelectedIndex = 1;
			}
			else if (baseItem.transform > 0)
			{
				this.henkeiComboBox.SelectedIndex = 2;
			}
			else
			{
				this.henkeiComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Adds the ruled-line tab and shows the line width in lineSizeTextBox. A selection gets
		/// the tab when it holds any JaldarelRuledLine, and shows the width only when all ruled
		/// lines share it; a single BaseItem gets the tab only if it is a JaldarelRuledLine.
		/// </summary>
		private void initKeisenTabPage()
		{
			if (this.ItemList != null)
			{
				bool flag = Util.isClassInList(this.ItemList, typeof(JaldarelRuledLine));
				if (flag)
				{
					this.keisenTabIndex = this.propTabControl.TabCount;
					this.propTabControl.TabPages.Add(this.tabPage[4]);
				}
				// -1 means both that no ruled line has been seen yet and that the widths differ.
				// For example, widths 2, 2 show 2, while widths 2, 3 stop the scan at the 3 and
				// leave the box untouched.
				int num = -1;
				foreach (JaldarelItemBase current in this.ItemList)
				{
					if (current is JaldarelRuledLine)
					{
						JaldarelRuledLine jaldarelRuledLine = (JaldarelRuledLine)current;
						if (num == -1 || num == jaldarelRuledLine.BaseItem.RLINE_WIDTH)
						{
							num = jaldarelRuledLine.BaseItem.RLINE_WIDTH;
						}
						else
						{
							num = -1;
							break;
						}
					}
				}
				if (num != -1)
				{
					this.lineSizeTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				}
			}
			else
			{
				if (!(this.BaseItem is JaldarelRuledLine))
				{
					return;
				}
				this.keisenTabIndex = this.propTabControl.TabCount;
				this.propTabControl.TabPages.Add(this.tabPage[4]);
				// The cast assumes a JaldarelRuledLine's DTO is a JaldarelRuledLineDto.
				JaldarelRuledLineDto jaldarelRuledLineDto = (JaldarelRuledLineDto)this.BaseItem.BaseItem;
				this.lineSizeTextBox.Text = Util.formatFloatString(jaldarelRuledLineDto.RLINE_WIDTH, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
		}

		/// <summary>
		/// Builds the picture tab for a single JaldarelPicture or for a selection containing a
		/// JaldarelPicture or JaldarelVPicture. Only JaldarelPicture items take part in the merge.
		/// </summary>
		private void initPictureTabPage()
		{
			bool flag = false;
			if (this.ItemList != null)
			{
				flag = (Util.isClassInList(this.ItemList, typeof(JaldarelPicture)) || Util.isClassInList(this.ItemList, typeof(JaldarelVPicture)));
				if (!flag)
				{
					return;
				}
			}
			else if (!(this.BaseItem is JaldarelPicture))
			{
				return;
			}
			this.pictureTabIndex = this.propTabControl.TabCount;
			this.propTabControl.TabPages.Add(this.tabPage[5]);
			JaldarelPictureDto baseItem = new JaldarelPictureDto();
			if (this.BaseItem != null)
			{
				// For one item the DTO is read directly, and its ALINEMENT, PICFNAME, DROWMODE and
				// XYRatio drive the controls below.
				baseItem = (JaldarelPictureDto)this.BaseItem.BaseItem;
			}
			else
			{
				// PICFNAME starts empty so that a selection holding only JaldarelVPicture items
				// still has a non-null string to compare and display.
				baseItem.PICFNAME = "";
				bool flag2 = true;
				foreach (JaldarelItemBase current in this.ItemList)
				{
					if (current is JaldarelPicture)
					{
						JaldarelPicture jaldarelPicture = (JaldarelPicture)current;
						// This uses the same first-item pattern as the text tab: a mismatched
						// alignment or drawing mode becomes EMPTY_VALUE, and a mismatched file
						// name becomes an empty string.
						if (flag2 || baseItem.ALINEMENT == jaldarelPicture.BaseItem.ALINEMENT)
						{
							baseItem.ALINEMENT = jaldarelPicture.BaseItem.ALINEMENT;
						}
						else
						{
							baseItem.ALINEMENT = EMPTY_VALUE;
						}
						if (flag2 || baseItem.PICFNAME.Equals(jaldarelPicture.BaseItem.PICFNAME))
						{
							baseItem.PICFNAME = jaldarelPicture.BaseItem.PICFNAME;
						}
						else
						{
							baseItem.PICFNAME = "";
						}
						if (flag2 || baseItem.DROWMODE == jaldarelPicture.BaseItem.DROWMODE)
						{
							baseItem.DROWMODE = jaldarelPicture.BaseItem.DROWMODE;
						}
						else
						{
							baseItem.DROWMODE = EMPTY_VALUE;
						}
						if (flag2 || baseItem.XYRatio == jaldarelPicture.BaseItem.XYRatio)
						{
							baseItem.XYRatio = jaldarelPicture.BaseItem.XYRatio;
						}
						else
						{
							// A mismatched XYRatio is stored as 2, which the checkbox code below
							// shows as Indeterminate.
							baseItem.XYRatio = 2;
						}
						flag2 = false;
					}
				}
				if (baseItem.ALINEMENT == EMPTY_VALUE)
				{
					this.positionComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.positionComboBox.SelectedIndex = 0;
				}
				if (baseItem.DROWMODE == EMPTY_VALUE)
				{
					this.displayModeComboBox.Items.Add(new ItemValue(EMPTY_VALUE.ToString(), ""));
					this.displayModeComboBox.SelectedIndex = 0;
				}
			}
			// Position choices are appended after any blank entry, and the entry whose key matches
			// ALINEMENT's text is selected.
			foreach (ItemValue itemValue in this.PositionEnumList)
			{
				this.positionComboBox.Items.Add(itemValue);
				if (itemValue.Key.Equals(baseItem.ALINEMENT.ToString()))
				{
					this.positionComboBox.SelectedIndex = this.positionComboBox.Items.Count - 1;
				}
			}
			// Each pair of backslashes in the stored path becomes a single backslash in the box.
			this.filePathTextBox.Text = baseItem.PICFNAME.Replace("\\\\", "\\");
			foreach (ItemValue item in this.DisplayModeList)
			{
				this.displayModeComboBox.Items.Add(item);
				if (item.Key.Equals(baseItem.DROWMODE.ToString()))
				{
					this.displayModeComboBox.SelectedIndex = this.displayModeComboBox.Items.Count - 1;
				}
			}
			// XYRatio 0 unchecks the box, 1 checks it, and any other value, including the 2 stored
			// for a mixed selection, shows Indeterminate.
			int xYRatio = baseItem.XYRatio;
			if (xYRatio != 0)
			{
				if (xYRatio != 1)
				{
					this.XYRaitoCheckBox.CheckState = CheckState.Indeterminate;
				}
				else
				{
					this.XYRaitoCheckBox.CheckState = CheckState.Checked;
				}
			}
			else
			{
				this.XYRaitoCheckBox.CheckState = CheckState.Unchecked;
			}
			// Any exception thrown by updatePictureInfo is discarded, and setup carries on.
			try
			{
				this.updatePictureInfo(baseItem.PICFNAME);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Adds the DB tab only for a single item whose DTO implements IVItem, and fills dbComboBox
		/// with DB keys. BaseItem.BaseItem is read directly, so BaseItem must be set whenever
		/// ItemList is null.
		/// </summary>
		private void initDbTabPage()
		{
			if (this.ItemList != null)
			{
				return;
			}
			if (!(this.BaseItem.BaseItem is IVItem))
			{
				return;
			}
			IVItem iVItem = (IVItem)this.BaseItem.BaseItem;
			this.dbTabIndex = this.propTabControl.TabCount;
			this.propTabControl.TabPages.Add(this.tabPage[6]);
			// A JaldarelVPicture lists dbPictureList, and every other IVItem lists dbStringList.
			ItemValue[] array = this.dbStringList;
			if (this.BaseItem is JaldarelVPicture)
			{
				array = this.dbPictureList;
			}
			ItemValue[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				ItemValue itemValue = array2[i];
				bool flag = false;
				// An entry is offered when isSelectDBItem returns false for its key or when it is
				// the item's own DBitem, so the current binding always appears even if
				// isSelectDBItem reports it.
				if (!this.isSelectDBItem(itemValue.Key) || itemValue.Key.Equals(iVItem.DBitem))
				{
					flag = true;
				}
				if (flag)
				{
					this.dbComboBox.Items.Add(itemValue);
				}
				// Because the current DBitem is always added, Count - 1 is its own index here.
				if (itemValue.Key.Equals(iVItem.DBitem))
				{
					this.dbComboBox.SelectedIndex = this.dbComboBox.Items.Count - 1;
				}
			}
		}

		/// <summary>
		/// Recomputes the left position from the chosen target part and the two reference points.
		/// The target is also set as the owner's highlighted X item and the owner is redrawn. A
		/// page target clears the highlight. Owner must be a JaldarelForm.
		/// </summary>
		private void relativePartsWidthComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			// A missing selection in any of the three combos makes the handler do nothing.
			ItemValue itemValue = (ItemValue)this.relativePartsAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				// The target's Value is a string passed to getAbsoluteItem, and a JaldarelPage
				// result clears the X highlight instead of highlighting the page.
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				if (!(absoluteItem is JaldarelPage))
				{
					((JaldarelForm)this.Owner).ItemControl.selectXItem = absoluteItem;
				}
				else
				{
					((JaldarelForm)this.Owner).ItemControl.selectXItem = null;
				}
				// convertAlignPoint receives the edited item, the target, the key from
				// relativePartsReferencePointAlignComboBox and the key from
				// referencePointAlignComboBox, and its integer result becomes the left box text.
				int num = Util.convertAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.leftTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				((JaldarelForm)this.Owner).Invalidate();
			}
		}

		/// <summary>
		/// Performs the same left-position recalculation as the target handler when the target's
		/// reference point changes, but leaves the owner's highlight and drawing unchanged.
		/// </summary>
		private void relativePartsReferencePointComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			ItemValue itemValue = (ItemValue)this.relativePartsAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				int num = Util.convertAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.leftTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
		}

		/// <summary>
		/// Recomputes the left position from the same three combos when this item's own reference
		/// point changes, with no highlight update or redraw.
		/// </summary>
		private void referencePointAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			ItemValue itemValue = (ItemValue)this.relativePartsAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				int num = Util.convertAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.leftTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
		}

		/// <summary>
		/// Vertical counterpart of the target handler: it resolves the target from
		/// relativePartsVAlignComboBox, sets or clears the owner's selectYItem, writes
		/// convertVAlignPoint's result into topTextBox and redraws the owner, which must be a
		/// JaldarelForm.
		/// </summary>
		private void relativePartsVAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			ItemValue itemValue = (ItemValue)this.relativePartsVAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointVAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				if (!(absoluteItem is JaldarelPage))
				{
					((JaldarelForm)this.Owner).ItemControl.selectYItem = absoluteItem;
				}
				else
				{
					((JaldarelForm)this.Owner).ItemControl.selectYItem = null;
				}
				int num = Util.convertVAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.topTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
				((JaldarelForm)this.Owner).Invalidate();
			}
		}

		/// <summary>
		/// Recomputes the top position when the target's vertical reference point changes, without
		/// touching selectYItem or redrawing.
		/// </summary>
		private void relativePartsReferencePointVAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			ItemValue itemValue = (ItemValue)this.relativePartsVAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointVAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				int num = Util.convertVAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.topTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
		}

		/// <summary>
		/// Recomputes the top position when this item's own vertical reference point changes, using
		/// the same three vertical combos and no redraw.
		/// </summary>
		private void referencePointVAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.BaseItem == null)
			{
				return;
			}
			ItemValue itemValue = (ItemValue)this.relativePartsVAlignComboBox.SelectedItem;
			ItemValue itemValue2 = (ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem;
			ItemValue itemValue3 = (ItemValue)this.referencePointVAlignComboBox.SelectedItem;
			if (itemValue != null && itemValue2 != null && itemValue3 != null)
			{
				JaldarelItemBase absoluteItem = this.getAbsoluteItem((string)itemValue.Value);
				int num = Util.convertVAlignPoint(this.BaseItem, absoluteItem, itemValue2.Key, itemValue3.Key);
				this.topTextBox.Text = Util.formatFloatString(num, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
			}
		}

		/// <summary>
		/// Opens a colour dialog that always starts at black, writes the chosen R, G and B bytes (0
		/// to 255) into the three text boxes, and calls convertRGBToCMYK only after all three boxes
		/// hold the new values; cancelling leaves the boxes unchanged.
		/// </summary>
		private void selectColorButton_Click(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.Color = Color.Black;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color color = colorDialog.Color;
				this.redTextBox.Text = color.R.ToString();
				this.greenTextBox.Text = color.G.ToString();
				this.blueTextBox.Text = color.B.ToString();
				this.convertRGBToCMYK();
			}
		}
	}
}
