/*
 * Builds the text box and creates its clear button once a suitable parent is known. It keeps the
 * button laid out by calling AdjustClearButton from size, location, enabled, focus, visibility and
 * text changes. Key handling adds Ctrl+A select-all and Ctrl+Backspace word deletion through a
 * static helper that works with any TextBox. The remaining methods clear the text from the button,
 * turn the button off, allow it on read-only boxes, and set the cue banner.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElvoRio;
using HI;
using BFLogModeEnum = ElvoRio.BFPublicEnums.BFLogModeEnum;
using BFLogLevelEnum = ElvoRio.BFPublicEnums.BFLogLevelEnum;

namespace oEd7;

public partial class BFTextBox
{
	/// <summary>
	/// Characters that end the word removed by Ctrl+Backspace; a space is skipped first and then
	/// also acts as a delimiter.
	/// </summary>
	private static readonly char[] WordDelimiterChars = new char[] { ' ', '.', ',', '!', ':', ';' };

	public BFTextBox()
	{
		// Transparent marks both colours as not overridden until a colour setter runs.
		fontHandle						= IntPtr.Zero;
		overriddenBackColor				= Color.Transparent;
		overriddenForeColor				= Color.Transparent;

		ResetLayoutSpacing();

		AutoSize						= false;
		HideSelection 					= true;
		Multiline 						= false;
		bul.BFColourControlsTools.WireControlForBFColourControls(this, this, this);
	}

	protected override void Dispose(bool disposing)
	{
		STD.DTu.Dispose(ref clearButton);

		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the button at most once. Creation is skipped when there is no parent, when
	/// MUK.DUB.FUG.Value is true, when AutoCompleteMode is not None, when the button is disabled or
	/// already exists, and when the parent's Controls is read-only.
	/// </summary>
	protected override void OnParentChanged(EventArgs e)
	{
		try
		{
			base.OnParentChanged(e);

			if (this.Parent == null)
			{
				return;
			}
			else if (MUK.DUB.FUG.Value)
			{
				return;
			}
			else if (System.Windows.Forms.AutoCompleteMode.None != this.AutoCompleteMode)
			{
				return;
			}

			ApplyTextMargins();

			if (clearButtonDisabled || clearButton != null)
			{
				return;
			}

			if (this.Parent is jEXm.rEXy || this.Parent is mjvt.yjvV)
			{
				// BUTTONS RELATIVE TO TEXTBOXES WILL ONLY WORK PROPERLY APPLIED TO CONTROLS IN PARENTS CONTROLS COLLECTION
				return;
			}
			else if (this.Parent.Controls.IsReadOnly)
			{
				return;
			}

			// AdjustClearButton runs before the button is added; then Click is wired and the
			// button is added to the parent and raised above the text box.
			clearButton = new SEXZ.eEXM();

			AdjustClearButton();

			clearButton.Click += this.btnClear_Click;
			this.Parent.Controls.Add(clearButton);
			clearButton.BringToFront();
		}
		catch (Exception ex)
		{
			WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		try
		{
		base.OnSizeChanged(e);
		
		AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
	}

	protected override void OnLocationChanged(EventArgs e)
	{
		try
		{
		base.OnLocationChanged(e);
		
		AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
	}

	protected override void OnEnabledChanged(EventArgs e)
	{
		try
		{
		base.OnEnabledChanged(e);
		
		AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
	}

	protected override void OnGotFocus(EventArgs e)
	{
		try
		{
		base.OnGotFocus(e);
		
		AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
	}

	protected override void OnLostFocus(EventArgs e)
	{
		try
		{
			base.OnLostFocus(e);
			
			AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
		
	}

	protected override void OnVisibleChanged(EventArgs e)
	{
		try
		{
		base.OnVisibleChanged(e);

		AdjustClearButton();
		}
		catch (Exception ex)
    	{
       		WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
    	}
		
	}

	protected override void OnTextChanged(EventArgs e)
	{
		try
		{
			base.OnTextChanged(e);

			AdjustClearButton();
		}				
		catch (Exception ex)
		{
			WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	/// <summary>
	/// The helper runs before base.OnKeyDown, so KeyDown subscribers see Handled already set for
	/// Ctrl+A and Ctrl+Backspace.
	/// </summary>
	protected override void OnKeyDown(KeyEventArgs e)
	{
		try
		{
			OnKeyDownHandler(this, e);

			base.OnKeyDown(e);
		}
		catch (Exception ex)
		{
			WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
	}

	/// <summary>
	/// For Ctrl+Backspace it steps back over spaces, then back to the next delimiter, and deletes
	/// from there to the caret. For example, text "ab cd  " with the caret at 7 skips to index 4,
	/// stops at 3 after the space at 2, and deletes "cd  ". The first step always moves back one
	/// character, so with "ab." and the caret at 3 the period is passed and all three characters
	/// are removed.
	/// </summary>
	internal static void OnKeyDownHandler(TextBox txt, KeyEventArgs e)
	{
		int selectionStart;						//			= human index of | in a|ab... 
		bool wholeWordsOnlyBackSlashHandle;
		char charBeforeSelectionStart;
		char[] wordSplittersAdjusted;

		try
		{
			if (e.Control && e.KeyCode == Keys.A)
			{
				txt.SelectAll();
				e.SuppressKeyPress = true;
				e.Handled = true;

				return;
			}

			if (!e.Control || e.KeyCode != Keys.Back)
			{
				return;
			}

			selectionStart							= txt.SelectionStart;

			#region Skip the spaces before the caret
				while (selectionStart > 0)
				{
					selectionStart--;

					if (txt.Text[selectionStart] != ' ')
					{
						break;
					}
				}
			#endregion Skip the spaces before the caret

			#region Search back for a word splitter
				while (selectionStart > 0)
				{
					wholeWordsOnlyBackSlashHandle = false;
					charBeforeSelectionStart = txt.Text[selectionStart - 1];
					wordSplittersAdjusted = WordDelimiterChars;

					for (int i = 0; i < wordSplittersAdjusted.Length; i++)
					{
						if (charBeforeSelectionStart == wordSplittersAdjusted[i])
						{
							wholeWordsOnlyBackSlashHandle = true;

							break;
						}
					}

					if (wholeWordsOnlyBackSlashHandle)
					{
						break;
					}

					selectionStart--;
				}
			#endregion Search back for a word splitter

			if (selectionStart < 0)
			{
				selectionStart = 0;
			}

			// The length is measured from the current SelectionStart, so the extent of an existing
			// selection is not used.
			txt.Select(selectionStart, txt.SelectionStart - selectionStart);
			txt.SelectedText = "";

			e.SuppressKeyPress = true;
			e.Handled = true;
      	}
		catch (Exception ex)
		{
			WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
		}
		
	}



	#region btnClear_Click
		/// <summary>
		/// Setting Text raises TextChanged, whose override hides the button because the text is now
		/// empty; focus then returns to the box and BFValueChangedByButton fires with no arguments.
		/// </summary>
		private void btnClear_Click(object? sender, EventArgs e)
		{
			//Clear text
			try
			{
				Text = "";
				Focus();

				BFValueChangedByButton?.Invoke();
			}
			catch (Exception ex)
			{
				WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// Setting the flag first stops OnParentChanged from creating a button later; an existing
		/// button is hidden and disposed.
		/// </summary>
		public void SetClearButtonDisabled()
		{
			try
			{
				clearButtonDisabled = true;

				if (clearButton == null)
				{
					return;
				}

				clearButton.Visible = false;
				STD.DTu.Dispose(ref clearButton);
			}
			catch (Exception ex)
			{
				WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// One-way switch; the button is re-evaluated at once, so it can appear on a ReadOnly box
		/// that has text.
		/// </summary>
		public void SetClearButtonAllowedWhenReadOnly()
		{
			try
			{
				clearButtonAllowedWhenReadOnly = true;

				AdjustClearButton();
			}
			catch (Exception ex)
			{
				WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}
	#endregion btnClear_Click

	#region Placeholder text
		/// <summary>
		/// Reading Handle creates the window if needed. wParam 1 asks the edit control to show the
		/// cue text even while it has focus, and the string is copied to unmanaged memory by
		/// StringToHGlobalUni, with its pointer passed as lParam.
		/// </summary>
		public void SetPlaceholderText(string text)
		{
			try
			{
				// Send the EM_SETCUEBANNER message
				HI46.iI4Y.SendMessageWithTimeout(false, Handle, EmSetCueBanner, new UIntPtr(1u), Marshal.StringToHGlobalUni(text), FS5.cSh.OSi(5000m), out nint result);
			}
			catch (Exception ex)
			{
				WriteToLog("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}
	#endregion Placeholder text
}
