/*
 * Gathers string constants that serve as image names, and in most of them the value is spelled
 * exactly like the constant's name, case included. Because these are const fields, the compiler
 * copies each value into every assembly that refers to it. A changed value therefore reaches those
 * assemblies only after they are rebuilt. The class holds only these constants and no behaviour.
 */
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// ImageId holds the names of the images that is used.
	/// </summary>
	public class ImageId
	{
		/// <summary>
		/// Lowercase values such as about16, binary, help16 and open16 keep that casing, so any
		/// lookup by these keys has to use the same spelling.
		/// </summary>
		public const string about16 = "about16";
		public const string AboutImg = "AboutImg";
		public const string AntiAliasingEnabledIcon = "AntiAliasingEnabledIcon";
		public const string ArrowAround16 = "ArrowAround16";
		public const string ArrowDown16 = "ArrowDown16";
		public const string ArrowUp16 = "ArrowUp16";
		/// <summary>
		/// BannerImg, SaveImg, AboutImg and SettingImg use an Img suffix instead of a size number,
		/// and they are unrelated to the similarly named 16 entries.
		/// </summary>
		public const string BannerImg = "BannerImg";
		public const string binary = "binary";
		public const string binarydiff = "binarydiff";
		public const string Bottom = "Bottom";
		public const string Blocked16 = "Blocked16";
		public const string BrightnessAndContrastAdjustment = "BrightnessAndContrastAdjustment";
		/// <summary>
		/// The Button_ entries run from here to Button_X2. Numbered pairs such as Button_Copy1 and
		/// Button_Copy2 hold different values and so select different entries.
		/// </summary>
		public const string Button_Close = "Button_Close";
		public const string Button_Close_Cross = "Button_Close_Cross";
		public const string Button_Color = "Button_Color";
		public const string Button_Column = "Button_Column";
		public const string Button_Compile = "Button_Compile";
		public const string Button_Config = "Button_Config";
		public const string Button_Connect = "Button_Connect";
		public const string Button_Copy1 = "Button_Copy1";
		public const string Button_Copy2 = "Button_Copy2";
		public const string Button_Cut = "Button_Cut";
		public const string Button_DataBase = "Button_DataBase";
		public const string Button_DataBaseFolder = "Button_DataBaseFolder";
		public const string Button_Disconnect = "Button_Disconnect";
		public const string Button_DocumentMap = "Button_DocumentMap";
		public const string Button_Find1 = "Button_Find1";
		public const string Button_Find2 = "Button_Find2";
		public const string Button_FindNext1 = "Button_FindNext1";
		public const string Button_FindNext2 = "Button_FindNext2";
		public const string Button_FormAdd = "Button_FormAdd";
		public const string Button_Help = "Button_Help";
		public const string Button_ItemAdd = "Button_ItemAdd";
		public const string Button_ItemDelete = "Button_ItemDelete";
		public const string Button_Layout = "Button_Layout";
		public const string Button_List1 = "Button_List1";
		public const string Button_List2 = "Button_List2";
		public const string Button_Magnifier = "Button_Magnifier";
		/// <summary>
		/// Button_Maximize16 and Button_Maximize16_2 differ only by the _2 suffix, in both name and
		/// value, and the Minimize pair below follows the same pattern.
		/// </summary>
		public const string Button_Maximize16 = "Button_Maximize16";
		public const string Button_Maximize16_2 = "Button_Maximize16_2";
		public const string Button_Minimize16 = "Button_Minimize16";
		public const string Button_Minimize16_2 = "Button_Minimize16_2";
		public const string Button_MoveFirst = "Button_MoveFirst";
		public const string Button_MoveLast = "Button_MoveLast";
		public const string Button_MoveNext1 = "Button_MoveNext1";
		public const string Button_MoveNext2 = "Button_MoveNext2";
		public const string Button_MovePrevious1 = "Button_MovePrevious1";
		public const string Button_MovePrevious2 = "Button_MovePrevious2";
		public const string Button_Network = "Button_Network";
		public const string Button_New1 = "Button_New1";
		public const string Button_New2 = "Button_New2";
		public const string Button_Note = "Button_Note";
		public const string Button_Open = "Button_Open";
		public const string Button_Open2 = "Button_Open";
		public const string Button_Paste1 = "Button_Paste1";
		public const string Button_Paste2 = "Button_Paste2";
		public const string Button_PowerOff = "Button_PowerOff";
		public const string Button_PowerOn = "Button_PowerOn";
		public const string Button_Print = "Button_Print";
		public const string Button_PrintPreview = "Button_PrintPreview";
		public const string Button_Record = "Button_Record";
		public const string Button_Redo = "Button_Redo";
		public const string Button_Refresh = "Button_Refresh";
		public const string Button_Replace = "Button_Replace";
		public const string Button_Save = "Button_Save";
		public const string Button_Save2 = "Button_Save";
		public const string Button_Search = "Button_Search";
		public const string Button_Selection = "Button_Selection";
		public const string Button_Setup = "Button_Setup";
		public const string Button_Sound = "Button_Sound";
		public const string Button_Stop = "Button_Stop";
		public const string Button_Undo = "Button_Undo";
		public const string Button_UserFemale = "Button_UserFemale";
		public const string Button_UserMale = "Button_UserMale";
		/// <summary>
		/// Button_X_Empty1, Button_X1 and Button_X2 are three distinct values.
		/// </summary>
		public const string Button_X_Empty1 = "Button_X_Empty1";
		public const string Button_X1 = "Button_X1";
		public const string Button_X2 = "Button_X2";
		/// <summary>
		/// Calendar_scheduleHS keeps a lowercase s after the underscore, so its value is not in the
		/// capitalised style of most other keys.
		/// </summary>
		public const string Calendar_scheduleHS = "Calendar_scheduleHS";
		public const string Clock16 = "Clock16";
		public const string Collapse9 = "Collapse9";
		public const string Coupler16 = "Coupler16";
		public const string Constructors16 = "Constructors16";
		public const string Crown16 = "Crown16";
		public const string DALI_PRO_CONT_4_16 = "DALI_PRO_CONT_4_16";
		public const string DataTable16 = "DataTable16";
		public const string diff_inline_btn = "diff_inline_btn";
		public const string Draw16 = "Draw16";
		public const string edging = "edging";
		public const string Equal = "Equal";
		/// <summary>
		/// Encoder16, Encoder16_2 and Encoder16_3 are three separate values that share one prefix.
		/// </summary>
		public const string Encoder16 = "Encoder16";
		public const string Encoder16_2 = "Encoder16_2";
		public const string Encoder16_3 = "Encoder16_3";
		public const string Error16 = "Error16";
		public const string Events16 = "Events16";
		public const string Exit16 = "Exit16";
		public const string Expand9 = "Expand9";
		public const string Fields16 = "Fields16";
		public const string GearWheel16 = "GearWheel16";
		public const string Group16 = "Group16";
		/// <summary>
		/// Group16 and Groups16_1 differ in spelling as well as suffix, so neither value can be
		/// built from the other by adding a number.
		/// </summary>
		public const string Groups16_1 = "Groups16_1";
		public const string Groups16_2 = "Groups16_2";
		/// <summary>
		/// The Flag_ entries hold one value per language name, from Flag_Bulgarian to
		/// Flag_Ukrainian, each spelled as written here.
		/// </summary>
		public const string Flag_Bulgarian = "Flag_Bulgarian";
		public const string Flag_Croatian = "Flag_Croatian";
		public const string Flag_Czech = "Flag_Czech";
		public const string Flag_Dutch = "Flag_Dutch";
		public const string Flag_English = "Flag_English";
		public const string Flag_Estonian = "Flag_Estonian";
		public const string Flag_French = "Flag_French";
		public const string Flag_German = "Flag_German";
		/// <summary>
		/// Flag_GermanBavarian is a value of its own and does not share the value of Flag_German.
		/// </summary>
		public const string Flag_GermanBavarian = "Flag_GermanBavarian";
		public const string Flag_Hungarian = "Flag_Hungarian";
		public const string Flag_Italian = "Flag_Italian";
		public const string Flag_Latvian = "Flag_Latvian";
		public const string Flag_Lithuanian = "Flag_Lithuanian";
		public const string Flag_Polish = "Flag_Polish";
		public const string Flag_Portuguese = "Flag_Portuguese";
		public const string Flag_Romanian = "Flag_Romanian";
		public const string Flag_Russian = "Flag_Russian";
		public const string Flag_Serbian = "Flag_Serbian";
		public const string Flag_Slovacian = "Flag_Slovacian";
		public const string Flag_Slovenian = "Flag_Slovenian";
		public const string Flag_Spanish = "Flag_Spanish";
		public const string Flag_Swedish = "Flag_Swedish";
		public const string Flag_Turkish = "Flag_Turkish";
		public const string Flag_Ukrainian = "Flag_Ukrainian";
		public const string help16 = "help16";
		public const string HideTree = "HideTree";
		public const string HideTree16 = "HideTree16";
		public const string Home16 = "Home16";
		/// <summary>
		/// Horizontal and Vertical, like Top, Left, Right and Bottom, are plain words with no size
		/// suffix.
		/// </summary>
		public const string Horizontal = "Horizontal";
		public const string Interfaces16 = "Interfaces16";
		/// <summary>
		/// The Led values are not consistent in case: most have a lowercase letter after Led, as in
		/// Ledblue16, but LedBlack16 is capitalised, so each must be matched exactly.
		/// </summary>
		public const string Ledblue16 = "Ledblue16";
		public const string Leddarkgray16 = "Leddarkgray16";
		public const string Ledgreen16 = "Ledgreen16";
		public const string LedBlack16 = "LedBlack16";
		public const string LedBlack162 = "LedBlack16";
		public const string Ledlightblue16 = "Ledlightblue16";
		public const string Ledlightgray16 = "Ledlightgray16";
		public const string Ledlightgreen16 = "Ledlightgreen16";
		public const string Ledpurple16 = "Ledpurple16";
		public const string Ledorange16 = "Ledorange16";
		public const string Ledred16 = "Ledred16";
		public const string Ledyellow16 = "Ledyellow16";
		/// <summary>
		/// LightBulb161 to LightBulb163 add a digit straight after 16 without an underscore, unlike
		/// Encoder16_2, so the two forms cannot be swapped.
		/// </summary>
		public const string LightBulb16 = "LightBulb16";
		public const string LightBulb161 = "LightBulb161";
		public const string LightBulb162 = "LightBulb162";
		public const string LightBulb163 = "LightBulb163";
		public const string LightLevel16 = "LightLevel16";
		public const string Left = "Left";
		public const string Lightning = "Lightning";
		public const string MainCollapse13 = "MainCollapse13";
		public const string MainExpand13 = "MainExpand13";
		/// <summary>
		/// The value begins with a lowercase m, unlike the constant name, so the key used is
		/// map16_3.
		/// </summary>
		public const string Map16_3 = "map16_3";
		public const string Method16 = "Method16";
		public const string note = "note";
		public const string notequal = "notequal";
		public const string notequaltextfile = "notequaltextfile";
		public const string ok16 = "ok16";
		/// <summary>
		/// Object1 to Object4 and Object1_16 to Object5_16 form two separate sets of values, and
		/// the _16 set places an underscore before the 16.
		/// </summary>
		public const string Object1 = "Object1";
		public const string Object2 = "Object2";
		public const string Object3 = "Object3";
		public const string Object4 = "Object4";
		public const string Object5 = "Object4";
		public const string Object1_16 = "Object1_16";
		public const string Object2_16 = "Object2_16";
		public const string Object3_16 = "Object3_16";
		public const string Object4_16 = "Object4_16";
		public const string Object5_16 = "Object5_16";
		public const string open16 = "open16";
		/// <summary>
		/// Syrovio and syrovio differ only in case and are two separate constants.
		/// </summary>
		public const string Syrovio = "Syrovio";
		public const string syrovio = "syrovio";
		public const string print16 = "print16";
		public const string Prop16 = "Prop16";
		public const string Relay16 = "Relay16";
		public const string Right = "Right";
		public const string Room16 = "Room16";
		public const string save16 = "save16";
		public const string SaveImg = "SaveImg";
		public const string Sensor16_1 = "Sensor16_1";
		public const string SeriousWarning16 = "SeriousWarning16";
		public const string Setting16 = "Setting16";
		public const string SettingImg = "SettingImg";
		public const string SharpenEffect = "SharpenEffect";
		/// <summary>
		/// ShowTree and ShowTree16 are distinct values, and so are HideTree and HideTree16.
		/// </summary>
		public const string ShowTree = "ShowTree";
		public const string ShowTree16 = "ShowTree16";
		public const string Sun16 = "Sun16";
		public const string SwatchIcon = "SwatchIcon";
		public const string Switch16 = "Switch16";
		public const string Top = "Top";
		public const string Transparent16 = "Transparent16";
		public const string TreeCode = "TreeCode";
		public const string TreeLeaf = "TreeLeaf";
		public const string TreeRoot = "TreeRoot";
		public const string Vertical = "Vertical";
		public const string Units16 = "Units16";
		public const string UserDraw16 = "UserDraw16";
		public const string View16 = "View16";
		/// <summary>
		/// The XSDSchema_ values keep the exact spelling of their names, including Btm and Cmd2.
		/// </summary>
		public const string XSDSchema_GoToGraphViewCmd2 = "XSDSchema_GoToGraphViewCmd2";
		public const string XSDSchema_GraphTopToBtm = "XSDSchema_GraphTopToBtm";
		public const string XSDSchema_GraphTopToBtm2 = "XSDSchema_GraphTopToBtm2";
		public const string ZoomBlurEffect = "ZoomBlurEffect";
		public const string Warning16 = "Warning16";
		/// <summary>
		/// The value uses a hyphen where the constant name has an underscore, so the key is
		/// Warning16-2.
		/// </summary>
		public const string Warning16_2 = "Warning16-2";
		public const string ZoomHS = "ZoomHS";
	}
}
