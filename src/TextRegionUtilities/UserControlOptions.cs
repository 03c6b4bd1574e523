/*
 * Provides a panel of search or replace options whose check boxes and radio buttons are restored
 * from, and saved to, the user-scoped Settings.Default store. The OptionsType given to the
 * constructor picks which half of the settings the instance reads and writes: the Search* keys or
 * the Replace* keys. The constructor loads stored values if a version string was saved earlier,
 * and otherwise writes the designer defaults through SettingsSave. After that, each CheckedChanged
 * handler copies its one control into the matching key and saves at once, while the read-only
 * properties let the host read the current choices.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TextRegionUtilities
	{
    #region Enum OptionsType
    /// <summary>
    /// Chooses which set of settings keys a UserControlOptions instance uses, so search and replace
    /// panels remember their choices separately.
    /// </summary>
    public enum OptionsType
		{
		Search,
		Replace
		}
	#endregion
	#region Class
	public class UserControlOptions : UserControl
    {
	#region Properties
		/// <summary>
		/// Each property reads its control live, so the value reflects the current UI state rather
		/// than what was last saved.
		/// </summary>
		public bool				MatchCase				{ get { return checkBoxMatchCase.Checked; }}
		public bool				MatchWholeWord			{ get { return checkBoxMatchWholeWord.Checked; }}
		/// <summary>
		/// Only radioButtonRegEx is read; when it is false, the normal-search radio button is
		/// implied.
		/// </summary>
		public bool				UseRegEx				{ get { return radioButtonRegEx.Checked; }}
		public bool				InspectDisabled			{ get { return checkBoxDisabled.Checked; }}
		public bool				InspectCollapsed		{ get { return checkBoxCollapsed.Checked; }}
		public bool				InspectHidden			{ get { return checkBoxHiddenData.Checked; }}
		public bool				InspectTextRegions		{ get { return checkBoxTextRegions.Checked; }}
		public bool				MathVariables			{ get { return checkBoxMathVariables.Checked; }}
		public bool				MathFunctions			{ get { return checkBoxMathFunctions.Checked; }}
		public bool				MathStrings				{ get { return checkBoxMathStrings.Checked; }}
		public bool				MathNumbers				{ get { return checkBoxMathNumbers.Checked; }}
		public bool				MathUnits				{ get { return checkBoxMathUnits.Checked; }}
		/// <summary>
		/// True when at least one of the five math kinds is checked; for example, only Math units
		/// checked gives true, and none checked gives false.
		/// </summary>
		public bool				MathRegions				{ get { return MathVariables || MathFunctions || MathStrings  || MathNumbers || MathUnits; }}
        #endregion
	#region Fields
	    /// <summary>
	    /// Shares its name with the enum type; in OptionsType == OptionsType.Search the left side
	    /// is this field and the right side is the enum member. It is set once in the constructor
	    /// and read by every handler.
	    /// </summary>
	    OptionsType		OptionsType;
        #endregion

	    public UserControlOptions(OptionsType optionsType)
		    {
		    // Must run first: it creates the controls and attaches the CheckedChanged handlers, so
		    // each restored value below that differs from the designer default also fires its
		    // handler, which writes and saves that same key.
		    InitializeComponent();
            SuspendLayout();
		    OptionsType                                  = optionsType;
		    // A non-null SearchVersion means SettingsSave has run for a search panel before;
		    // without it, the stored booleans are not read and the designer defaults stay.
		    if (optionsType == OptionsType.Search && Settings.Default.SearchVersion != null)
			    {
			    // Setting radioButtonRegEx to true unchecks the normal-search button in the same
			    // container and, through its handler, disables the whole-word check box.
			    radioButtonRegEx.Checked               = Settings.Default.SearchRegEx;
			    checkBoxMatchCase.Checked              = Settings.Default.SearchMatchCase;
			    checkBoxMatchWholeWord.Checked         = Settings.Default.SearchMatchWholeWord;
			    checkBoxTextRegions.Checked            = Settings.Default.SearchTextRegions;
			    checkBoxDisabled.Checked               = Settings.Default.SearchDisabled;
			    checkBoxCollapsed.Checked              = Settings.Default.SearchCollapsedArea;
			    checkBoxHiddenData.Checked             = Settings.Default.SearchHiddenInputData;
			    checkBoxMathFunctions.Checked          = Settings.Default.SearchMathFunctions;
			    checkBoxMathNumbers.Checked            = Settings.Default.SearchMathNumbers;
			    checkBoxMathStrings.Checked            = Settings.Default.SearchMathStrings;
			    checkBoxMathUnits.Checked              = Settings.Default.SearchMathUnits;
                checkBoxMathVariables.Checked          = Settings.Default.SearchMathVariables;
			    }
		    // The else belongs only to this if. A Search panel therefore always reaches
		    // SettingsSave, writing back the values just loaded, while a Replace panel saves only
		    // when no ReplaceVersion exists yet, storing the designer defaults.
		    if (optionsType == OptionsType.Replace && Settings.Default.ReplaceVersion != null)
			    {
			    radioButtonRegEx.Checked               = Settings.Default.ReplaceRegEx;
			    checkBoxMatchCase.Checked              = Settings.Default.ReplaceMatchCase;
			    checkBoxMatchWholeWord.Checked         = Settings.Default.ReplaceMatchWholeWord;
			    checkBoxTextRegions.Checked            = Settings.Default.ReplaceTextRegions;
			    checkBoxDisabled.Checked               = Settings.Default.ReplaceDisabled;
			    checkBoxCollapsed.Checked              = Settings.Default.ReplaceCollapsedArea;
			    checkBoxHiddenData.Checked             = Settings.Default.ReplaceHiddenInputData;
			    checkBoxMathFunctions.Checked          = Settings.Default.ReplaceMathFunctions;
			    checkBoxMathNumbers.Checked            = Settings.Default.ReplaceMathNumbers;
			    checkBoxMathStrings.Checked            = Settings.Default.ReplaceMathStrings;
			    checkBoxMathUnits.Checked              = Settings.Default.ReplaceMathUnits;
                checkBoxMathVariables.Checked          = Settings.Default.ReplaceMathVariables;
			    }
		    else
			    SettingsSave();
		    ResumeLayout();
		    }
		    
	    /// <summary>
	    /// Any non-null stored version counts as proof of earlier saved values; the constructor
	    /// never compares the text.
	    /// </summary>
	    private string SettingsVersion = "1.0";
 	    /// <summary>
 	    /// Copies every control state into the keys for this panel's OptionsType, stamps the
 	    /// version, and persists the whole store with one Save call.
 	    /// </summary>
 	    void SettingsSave()
		    {
		    if (OptionsType == OptionsType.Search)
			    {
				Settings.Default.SearchVersion             = SettingsVersion;
			    Settings.Default.SearchRegEx               = radioButtonRegEx.Checked;
			    Settings.Default.SearchMatchCase           = checkBoxMatchCase.Checked;
			    Settings.Default.SearchMatchWholeWord      = checkBoxMatchWholeWord.Checked;
			    Settings.Default.SearchTextRegions         = checkBoxTextRegions.Checked;
			    Settings.Default.SearchDisabled            = checkBoxDisabled.Checked;
			    Settings.Default.SearchCollapsedArea       = checkBoxCollapsed.Checked;
			    Settings.Default.SearchHiddenInputData     = checkBoxHiddenData.Checked;
			    Settings.Default.SearchMathFunctions       = checkBoxMathFunctions.Checked;
			    Settings.Default.SearchMathNumbers         = checkBoxMathNumbers.Checked;
			    Settings.Default.SearchMathStrings         = checkBoxMathStrings.Checked;
			    Settings.Default.SearchMathUnits           = checkBoxMathUnits.Checked;
                Settings.Default.SearchMathVariables       = checkBoxMathVariables.Checked;
			    }
		    else
			    {
				Settings.Default.ReplaceVersion            = SettingsVersion;
			    Settings.Default.ReplaceRegEx              = radioButtonRegEx.Checked;
			    Settings.Default.ReplaceMatchCase          = checkBoxMatchCase.Checked;
			    Settings.Default.ReplaceMatchWholeWord     = checkBoxMatchWholeWord.Checked;
			    Settings.Default.ReplaceTextRegions        = checkBoxTextRegions.Checked;
			    Settings.Default.ReplaceDisabled           = checkBoxDisabled.Checked;
			    Settings.Default.ReplaceCollapsedArea      = checkBoxCollapsed.Checked;
			    Settings.Default.ReplaceHiddenInputData    = checkBoxHiddenData.Checked;
			    Settings.Default.ReplaceMathFunctions      = checkBoxMathFunctions.Checked;
			    Settings.Default.ReplaceMathNumbers        = checkBoxMathNumbers.Checked;
			    Settings.Default.ReplaceMathStrings        = checkBoxMathStrings.Checked;
			    Settings.Default.ReplaceMathUnits          = checkBoxMathUnits.Checked;
			    Settings.Default.ReplaceMathVariables      = checkBoxMathVariables.Checked;
			    }
		    // Save writes all user-scoped settings, including the other panel's keys, since both
		    // share Settings.Default.
		    Settings.Default.Save();
		    }
		    
	    void RadioButtonRegExCheckedChanged(object sender, System.EventArgs e)
		    {
		    // Whole-word matching is disabled while regular expressions are selected, but the
		    // check box keeps its checked state, so MatchWholeWord can still report true.
		    checkBoxMatchWholeWord.Enabled = !radioButtonRegEx.Checked;
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchRegEx = radioButtonRegEx.Checked;
		    else
			    Settings.Default.ReplaceRegEx = radioButtonRegEx.Checked;
		    Settings.Default.Save();
		    }
		    
	    /// <summary>
	    /// Like the other check-box handlers, this writes one key for the panel's OptionsType and
	    /// saves immediately, so a change persists even if the host never calls anything else.
	    /// </summary>
	    void CheckBoxMatchCaseCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMatchCase = checkBoxMatchCase.Checked;
		    else
			    Settings.Default.ReplaceMatchCase = checkBoxMatchCase.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxMatchWholeWordCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMatchWholeWord = checkBoxMatchWholeWord.Checked;
		    else
			    Settings.Default.ReplaceMatchWholeWord = checkBoxMatchWholeWord.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxTextRegionsCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchTextRegions = checkBoxTextRegions.Checked;
		    else
			    Settings.Default.ReplaceTextRegions = checkBoxTextRegions.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxDisabledCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchDisabled = checkBoxDisabled.Checked;
		    else
			    Settings.Default.ReplaceDisabled = checkBoxDisabled.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxCollapsedCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchCollapsedArea = checkBoxCollapsed.Checked;
		    else
			    Settings.Default.ReplaceCollapsedArea = checkBoxCollapsed.Checked;
		    Settings.Default.Save();
		    }
		    
	    /// <summary>
	    /// The check box is named checkBoxHiddenData, but its keys are SearchHiddenInputData and
	    /// ReplaceHiddenInputData.
	    /// </summary>
	    void CheckBoxHiddenCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchHiddenInputData = checkBoxHiddenData.Checked;
		    else
			    Settings.Default.ReplaceHiddenInputData = checkBoxHiddenData.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxMathFunctionsCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMathFunctions = checkBoxMathFunctions.Checked;
		    else
			    Settings.Default.ReplaceMathFunctions = checkBoxMathFunctions.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxMathNumbersCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMathNumbers = checkBoxMathNumbers.Checked;
		    else
			    Settings.Default.ReplaceMathNumbers = checkBoxMathNumbers.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxMathStringsCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMathStrings = checkBoxMathStrings.Checked;
		    else
			    Settings.Default.ReplaceMathStrings = checkBoxMathStrings.Checked;
		    Settings.Default.Save();
		    }
		    
	    void CheckBoxMathUnitsCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMathUnits = checkBoxMathUnits.Checked;
		    else
			    Settings.Default.ReplaceMathUnits = checkBoxMathUnits.Checked;
		    Settings.Default.Save();
		    }
		    
	    /// <summary>
	    /// Any new option needs a key in Settings, a line in both branches of the constructor and
	    /// of SettingsSave, and a handler like this one.
	    /// </summary>
	    void CheckBoxMathVariablesCheckedChanged(object sender, System.EventArgs e)
		    {
		    if (OptionsType == OptionsType.Search)
			    Settings.Default.SearchMathVariables = checkBoxMathVariables.Checked;
		    else
			    Settings.Default.ReplaceMathVariables = checkBoxMathVariables.Checked;
		    Settings.Default.Save();
		    }
		/// <summary>
		/// Disposes the components container, which owns toolTipHints, before the base class
		/// releases the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		    {
		    if (disposing && components != null)
				{
				components.Dispose();
				}
		    base.Dispose(disposing);
		    }

		#region Designer
		private System.Windows.Forms.CheckBox checkBoxTextRegions;
		private System.Windows.Forms.CheckBox checkBoxCollapsed;
		private System.Windows.Forms.CheckBox checkBoxMathUnits;
		private System.Windows.Forms.CheckBox checkBoxMathNumbers;
		private System.Windows.Forms.CheckBox checkBoxMatchCase;
		private System.Windows.Forms.CheckBox checkBoxMatchWholeWord;
		private System.Windows.Forms.CheckBox checkBoxDisabled;
		private System.Windows.Forms.CheckBox checkBoxMathFunctions;
		private System.Windows.Forms.CheckBox checkBoxMathStrings;
		private System.Windows.Forms.CheckBox checkBoxMathVariables;
		private System.Windows.Forms.RadioButton radioButtonNormalSearch;
		private System.Windows.Forms.RadioButton radioButtonRegEx;
		/// <summary>
		/// Owns toolTipHints; it is created in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTipHints;
		private System.Windows.Forms.CheckBox checkBoxHiddenData;
	
		/// <summary>
		/// Lays out three columns at x 6, 157 and 308 with rows 26 pixels apart; for example, Math
		/// units sits in the fourth row at y 81. The Checked values set here are the first-run
		/// defaults: normal search, text regions, disabled regions, math functions, math strings
		/// and math variables are on, and everything else is off.
		/// </summary>
		void InitializeComponent()
		    {
			components = new System.ComponentModel.Container();
			this.checkBoxTextRegions = new System.Windows.Forms.CheckBox();
			this.checkBoxCollapsed = new System.Windows.Forms.CheckBox();
			this.checkBoxMathUnits = new System.Windows.Forms.CheckBox();
			this.checkBoxMathNumbers = new System.Windows.Forms.CheckBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.checkBoxMatchWholeWord = new System.Windows.Forms.CheckBox();
			this.checkBoxDisabled = new System.Windows.Forms.CheckBox();
			this.checkBoxMathFunctions = new System.Windows.Forms.CheckBox();
			this.checkBoxMathStrings = new System.Windows.Forms.CheckBox();
			this.checkBoxMathVariables = new System.Windows.Forms.CheckBox();
			this.radioButtonNormalSearch = new System.Windows.Forms.RadioButton();
			this.radioButtonRegEx = new System.Windows.Forms.RadioButton();
            this.checkBoxHiddenData = new System.Windows.Forms.CheckBox();
			this.toolTipHints = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// checkBoxTextRegions
			// 
			this.checkBoxTextRegions.Checked = true;
			this.checkBoxTextRegions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTextRegions.Location = new System.Drawing.Point(157, 3);
			this.checkBoxTextRegions.Name = "checkBoxTextRegions";
			this.checkBoxTextRegions.Size = new System.Drawing.Size(145, 20);
			this.checkBoxTextRegions.TabIndex = 21;
			this.checkBoxTextRegions.Text = "Text regions";
			this.checkBoxTextRegions.UseVisualStyleBackColor = true;
			this.checkBoxTextRegions.CheckedChanged += new System.EventHandler(this.CheckBoxTextRegionsCheckedChanged);
			// 
			// checkBoxCollapsed
			// 
			this.checkBoxCollapsed.Location = new System.Drawing.Point(157, 55);
			this.checkBoxCollapsed.Name = "checkBoxCollapsed";
			this.checkBoxCollapsed.Size = new System.Drawing.Size(145, 20);
			this.checkBoxCollapsed.TabIndex = 24;
			this.checkBoxCollapsed.Text = "In collapsed areas";
			this.toolTipHints.SetToolTip(this.checkBoxCollapsed, "If checked, collapsed areas will be expanded");
			this.checkBoxCollapsed.UseVisualStyleBackColor = true;
			this.checkBoxCollapsed.CheckedChanged += new System.EventHandler(this.CheckBoxCollapsedCheckedChanged);
			// 
			// checkBoxMathUnits
			// 
			this.checkBoxMathUnits.Location = new System.Drawing.Point(308, 81);
			this.checkBoxMathUnits.Name = "checkBoxMathUnits";
			this.checkBoxMathUnits.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMathUnits.TabIndex = 34;
			this.checkBoxMathUnits.Text = "Math units";
			this.checkBoxMathUnits.UseVisualStyleBackColor = true;
			this.checkBoxMathUnits.CheckedChanged += new System.EventHandler(this.CheckBoxMathUnitsCheckedChanged);
			// 
			// checkBoxMathNumbers
			// 
			this.checkBoxMathNumbers.Location = new System.Drawing.Point(308, 29);
			this.checkBoxMathNumbers.Name = "checkBoxMathNumbers";
			this.checkBoxMathNumbers.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMathNumbers.TabIndex = 32;
			this.checkBoxMathNumbers.Text = "Math numbers";
			this.checkBoxMathNumbers.UseVisualStyleBackColor = true;
			this.checkBoxMathNumbers.CheckedChanged += new System.EventHandler(this.CheckBoxMathNumbersCheckedChanged);
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.Location = new System.Drawing.Point(6, 55);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMatchCase.TabIndex = 11;
			this.checkBoxMatchCase.Text = "Match case";
			this.checkBoxMatchCase.UseVisualStyleBackColor = true;
			this.checkBoxMatchCase.CheckedChanged += new System.EventHandler(this.CheckBoxMatchCaseCheckedChanged);
			// 
			// checkBoxMatchWholeWord
			// 
			this.checkBoxMatchWholeWord.Location = new System.Drawing.Point(6, 81);
			this.checkBoxMatchWholeWord.Name = "checkBoxMatchWholeWord";
			this.checkBoxMatchWholeWord.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMatchWholeWord.TabIndex = 12;
			this.checkBoxMatchWholeWord.Text = "Match whole word only";
			this.checkBoxMatchWholeWord.UseVisualStyleBackColor = true;
			this.checkBoxMatchWholeWord.CheckedChanged += new System.EventHandler(this.CheckBoxMatchWholeWordCheckedChanged);
			// 
			// checkBoxDisabled
			// 
			this.checkBoxDisabled.Checked = true;
			this.checkBoxDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDisabled.Location = new System.Drawing.Point(157, 29);
			this.checkBoxDisabled.Name = "checkBoxDisabled";
			this.checkBoxDisabled.Size = new System.Drawing.Size(145, 20);
			this.checkBoxDisabled.TabIndex = 23;
			this.checkBoxDisabled.Text = "Disabled regions";
			this.checkBoxDisabled.UseVisualStyleBackColor = true;
			this.checkBoxDisabled.CheckedChanged += new System.EventHandler(this.CheckBoxDisabledCheckedChanged);
			// 
			// checkBoxMathFunctions
			// 
			this.checkBoxMathFunctions.Checked = true;
			this.checkBoxMathFunctions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMathFunctions.Location = new System.Drawing.Point(308, 3);
			this.checkBoxMathFunctions.Name = "checkBoxMathFunctions";
			this.checkBoxMathFunctions.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMathFunctions.TabIndex = 31;
			this.checkBoxMathFunctions.Text = "Math functions";
			this.checkBoxMathFunctions.UseVisualStyleBackColor = true;
			this.checkBoxMathFunctions.CheckedChanged += new System.EventHandler(this.CheckBoxMathFunctionsCheckedChanged);
			// 
			// checkBoxMathStrings
			// 
			this.checkBoxMathStrings.Checked = true;
			this.checkBoxMathStrings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMathStrings.Location = new System.Drawing.Point(308, 55);
			this.checkBoxMathStrings.Name = "checkBoxMathStrings";
			this.checkBoxMathStrings.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMathStrings.TabIndex = 33;
			this.checkBoxMathStrings.Text = "Math strings";
			this.checkBoxMathStrings.UseVisualStyleBackColor = true;
			this.checkBoxMathStrings.CheckedChanged += new System.EventHandler(this.CheckBoxMathStringsCheckedChanged);
			// 
			// checkBoxMathVariables
			// 
			this.checkBoxMathVariables.Checked = true;
			this.checkBoxMathVariables.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMathVariables.Location = new System.Drawing.Point(308, 107);
			this.checkBoxMathVariables.Name = "checkBoxMathVariables";
			this.checkBoxMathVariables.Size = new System.Drawing.Size(145, 20);
			this.checkBoxMathVariables.TabIndex = 35;
			this.checkBoxMathVariables.Text = "Math variables";
			this.checkBoxMathVariables.UseVisualStyleBackColor = true;
			this.checkBoxMathVariables.CheckedChanged += new System.EventHandler(this.CheckBoxMathVariablesCheckedChanged);
			// 
			// radioButtonNormalSearch
			// 
			this.radioButtonNormalSearch.Checked = true;
			this.radioButtonNormalSearch.Location = new System.Drawing.Point(6, 0);
			this.radioButtonNormalSearch.Name = "radioButtonNormalSearch";
			this.radioButtonNormalSearch.Size = new System.Drawing.Size(145, 24);
			this.radioButtonNormalSearch.TabIndex = 1;
			this.radioButtonNormalSearch.TabStop = true;
			this.radioButtonNormalSearch.Text = "Normal search";
			this.radioButtonNormalSearch.UseVisualStyleBackColor = true;
			// 
			// radioButtonRegEx
			// 
			this.radioButtonRegEx.Location = new System.Drawing.Point(6, 26);
			this.radioButtonRegEx.Name = "radioButtonRegEx";
			this.radioButtonRegEx.Size = new System.Drawing.Size(145, 24);
			this.radioButtonRegEx.TabIndex = 2;
			this.radioButtonRegEx.TabStop = true;
			this.radioButtonRegEx.Text = "Regular expressions";
			this.radioButtonRegEx.UseVisualStyleBackColor = true;
			this.radioButtonRegEx.CheckedChanged += new System.EventHandler(this.RadioButtonRegExCheckedChanged);
			// 
			// checkBoxHiddenData
			// 
			this.checkBoxHiddenData.Location = new System.Drawing.Point(157, 81);
			this.checkBoxHiddenData.Name = "checkBoxHiddenData";
			this.checkBoxHiddenData.Size = new System.Drawing.Size(145, 20);
			this.checkBoxHiddenData.TabIndex = 25;
			this.checkBoxHiddenData.Text = "In hidden input data";
			this.toolTipHints.SetToolTip(this.checkBoxHiddenData, "If checked, input data will be made visible on positive matches");
			this.checkBoxHiddenData.UseVisualStyleBackColor = true;
			this.checkBoxHiddenData.CheckedChanged += new System.EventHandler(this.CheckBoxHiddenCheckedChanged);
			// 
			// UserControlOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxHiddenData);
			this.Controls.Add(this.radioButtonRegEx);
			this.Controls.Add(this.radioButtonNormalSearch);
			this.Controls.Add(this.checkBoxTextRegions);
			this.Controls.Add(this.checkBoxCollapsed);
			this.Controls.Add(this.checkBoxMathUnits);
			this.Controls.Add(this.checkBoxMathNumbers);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.checkBoxMatchWholeWord);
			this.Controls.Add(this.checkBoxDisabled);
			this.Controls.Add(this.checkBoxMathFunctions);
			this.Controls.Add(this.checkBoxMathStrings);
			this.Controls.Add(this.checkBoxMathVariables);
			this.Name = "UserControlOptions";
			this.Size = new System.Drawing.Size(460, 128);
			this.ResumeLayout(false);
            }
		#endregion
	}
	#endregion
}
