/*
 * Property-grid wrappers of the editors. Each nested edit shows one part of a machine definition,
 * a tool or a lexer entry or link as properties of a private copy, and hands the result back
 * through its convert method; the kinematics edits change KinGUI's working copy in place, and the
 * wizard edit holds the parameters of a new machine.
 * The base class is the grid's type descriptor: it lists the edit's
 * own properties and the CustomProperty rows added to it, leaves out the rows that the static
 * Update*Attributes methods hide and makes read-only the rows they lock, per instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using BeldeNia;

namespace BeldeNiaApp
{
	public class CustomPropertyGrid : ICustomTypeDescriptor
	{
		private List<CustomProperty> bag = new List<CustomProperty>();
		private HashSet<string> hidden = new HashSet<string>();
		private HashSet<string> locked = new HashSet<string>();

		/// <summary>
		/// Adds a row built at run time; the grid shows it after the edit's own properties.
		/// </summary>
		public void Add (CustomProperty property) {
			bag.Add(property);
		}

		public void SetBrowsable (string name, bool browsable) {
			if (browsable) hidden.Remove(name); else hidden.Add(name);
		}

		public void SetReadOnly (string name, bool readOnly) {
			if (readOnly) locked.Add(name); else locked.Remove(name);
		}

		/// <summary>
		/// Rules that follow from the edit's own values; the general attribute pass runs them.
		/// </summary>
		protected virtual void Update () { }

		#region ICustomTypeDescriptor
		public PropertyDescriptorCollection GetProperties (Attribute[] attributes) {
			List<PropertyDescriptor> rows = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, attributes, true))
				rows.Add(locked.Contains(p.Name) ? TypeDescriptor.CreateProperty(GetType(), p, ReadOnlyAttribute.Yes) : p);
			rows.AddRange(bag.Select(x => new CustomProperty.Descriptor(x, locked.Contains(x.Name))));
			return new PropertyDescriptorCollection(rows.Where(x => !hidden.Contains(x.Name)).ToArray());
		}
		public PropertyDescriptorCollection GetProperties () { return GetProperties(null); }
		public AttributeCollection GetAttributes () { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName () { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName () { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter () { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent () { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty () { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor (Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents () { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents (Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public object GetPropertyOwner (PropertyDescriptor pd) { return this; }
		#endregion

		#region Attribute passes
		/// <summary>
		/// General pass: the rules of the edit's own values (the angle a only on bevel machines,
		/// the match number only for regex links, the holder rows by holder).
		/// </summary>
		public static void UpdateAttributes (CustomPropertyGrid edit) {
			edit.Update();
		}

		/// <summary>
		/// Rotary rows: the angle factor needs rotary axes; rows named ..Rot1 need a 4- or 5-axis
		/// machine whose coordinates are not ABSOLUTE, and ..Rot2 a 5-axis one.
		/// </summary>
		public static void UpdateRotAttributes (CustomPropertyGrid edit, ncMove.MachiningMode mode, ncMove.CoordDefinition coordDef) {
			bool rot = mode != ncMove.MachiningMode.Standard && mode != ncMove.MachiningMode.ThreeAxis;
			bool rot1 = rot && coordDef != ncMove.CoordDefinition.ABSOLUTE;
			bool rot2 = rot1 && mode != ncMove.MachiningMode.FourAxisTable && mode != ncMove.MachiningMode.FourAxisHead;
			edit.SetBrowsable("ConversionFactorAngle", rot);
			foreach (CustomProperty p in edit.bag) {
				if (p.Name.EndsWith("_Rot1")) edit.SetBrowsable(p.Name, rot1);
				if (p.Name.EndsWith("_Rot2")) edit.SetBrowsable(p.Name, rot2);
			}
		}

		/// <summary>
		/// A stock of type None has no dimensions to show.
		/// </summary>
		public static void StockEditUpdateAttributes (StockEdit edit) {
			foreach (string name in new string[] { "MinX", "MinY", "MinZ", "MaxX", "MaxY", "MaxZ" })
				edit.SetBrowsable(name, edit.Type != ncStock.StockType.None);
		}

		/// <summary>
		/// The table names, inactive ones included, are the choices of ActiveOffset.
		/// </summary>
		public static void OffsetsEditUpdateAttributes (OffsetsEdit edit, ncMove.MachiningMode mode, ncMove.CoordDefinition coordDef, List<string> names) {
			edit.names = names;
		}
		#endregion

		#region Machine definition
		/// <summary>
		/// Base of the sections of a machine definition: a copy to edit, and the result, a copy of
		/// the given definition that takes the section's members from the edited copy.
		/// </summary>
		public abstract class DefEdit : CustomPropertyGrid
		{
			protected ncMachineDef copy;
			protected DefEdit (ncMachineDef def) { copy = def.Clone(); }
			public ncMachineDef ncMachineDefConvert (ncMachineDef def) {
				ncMachineDef result = def.Clone();
				Write(result);
				return result;
			}
			protected abstract void Write (ncMachineDef def);
		}

		public class MainEdit : DefEdit
		{
			public MainEdit (ncMachineDef def) : base(def) { }
			public ncMove.MachiningMode Mode { get { return copy.Mode; } set { copy.Mode = value; } }
			public ncMove.CoordDefinition CoordDef { get { return copy.CoordDef; } set { copy.CoordDef = value; } }
			public ncMove.ArcType IJKType { get { return copy.IJKType; } set { copy.IJKType = value; } }
			public bool IJKModeAutoDetect { get { return copy.IJKModeAutoDetect; } set { copy.IJKModeAutoDetect = value; } }
			public bool XYZRelative { get { return copy.XYZRelative; } set { copy.XYZRelative = value; } }
			public double RapidFeed { get { return copy.RapidFeed; } set { copy.RapidFeed = value; } }
			public double a { get { return copy.a; } set { copy.a = value; } }
			protected override void Update () { SetBrowsable("a", copy.Mode == ncMove.MachiningMode.Bevel); }
			protected override void Write (ncMachineDef def) {
				def.Mode = copy.Mode;
				def.CoordDef = copy.CoordDef;
				def.IJKType = copy.IJKType;
				def.IJKModeAutoDetect = copy.IJKModeAutoDetect;
				def.XYZRelative = copy.XYZRelative;
				def.RapidFeed = copy.RapidFeed;
				def.a = copy.a;
			}
		}

		public class HomeEdit : DefEdit
		{
			public HomeEdit (ncMachineDef def) : base(def) { }
			public double X { get { return copy.HomePosXYZ.X; } set { copy.HomePosXYZ.X = value; } }
			public double Y { get { return copy.HomePosXYZ.Y; } set { copy.HomePosXYZ.Y = value; } }
			public double Z { get { return copy.HomePosXYZ.Z; } set { copy.HomePosXYZ.Z = value; } }
			protected override void Write (ncMachineDef def) { def.HomePosXYZ = copy.HomePosXYZ.Clone(); }
		}

		public class StockEdit : DefEdit
		{
			public StockEdit (ncMachineDef def) : base(def) { }
			public ncStock.StockType Type { get { return copy.DefaultStock.Type; } set { copy.DefaultStock.Type = value; } }
			[Category("Min")] public double MinX { get { return copy.DefaultStock.Min.X; } set { copy.DefaultStock.Min.X = value; } }
			[Category("Min")] public double MinY { get { return copy.DefaultStock.Min.Y; } set { copy.DefaultStock.Min.Y = value; } }
			[Category("Min")] public double MinZ { get { return copy.DefaultStock.Min.Z; } set { copy.DefaultStock.Min.Z = value; } }
			[Category("Max")] public double MaxX { get { return copy.DefaultStock.Max.X; } set { copy.DefaultStock.Max.X = value; } }
			[Category("Max")] public double MaxY { get { return copy.DefaultStock.Max.Y; } set { copy.DefaultStock.Max.Y = value; } }
			[Category("Max")] public double MaxZ { get { return copy.DefaultStock.Max.Z; } set { copy.DefaultStock.Max.Z = value; } }
			protected override void Write (ncMachineDef def) { def.DefaultStock = copy.DefaultStock.Clone(); }
		}

		/// <summary>
		/// The offset values are rows that DefGUI adds and writes itself; this edit holds which
		/// table is active (shown), one of the names that OffsetsEditUpdateAttributes gives.
		/// </summary>
		public class OffsetsEdit : DefEdit
		{
			internal List<string> names = new List<string>();
			public OffsetsEdit (ncMachineDef def) : base(def) {
				ActiveOffset = copy.OffsetTables.Where(x => x.Active).Select(x => x.Name).FirstOrDefault() ?? string.Empty;
			}
			[TypeConverter(typeof(NameConverter))]
			public string ActiveOffset { get; set; }
			protected override void Write (ncMachineDef def) {
				foreach (ncOffsetTable table in def.OffsetTables) table.Active = table.Name == ActiveOffset;
			}
			class NameConverter : StringConverter
			{
				public override bool GetStandardValuesSupported (ITypeDescriptorContext context) { return true; }
				public override bool GetStandardValuesExclusive (ITypeDescriptorContext context) { return true; }
				public override StandardValuesCollection GetStandardValues (ITypeDescriptorContext context) {
					return new StandardValuesCollection(((OffsetsEdit)context.Instance).names);
				}
			}
		}

		public class ConversionsEdit : DefEdit
		{
			public ConversionsEdit (ncMachineDef def) : base(def) { }
			public double ConversionFactorX { get { return copy.ConversionFactorX; } set { copy.ConversionFactorX = value; } }
			public double ConversionFactorY { get { return copy.ConversionFactorY; } set { copy.ConversionFactorY = value; } }
			public double ConversionFactorZ { get { return copy.ConversionFactorZ; } set { copy.ConversionFactorZ = value; } }
			public double ConversionFactorI { get { return copy.ConversionFactorI; } set { copy.ConversionFactorI = value; } }
			public double ConversionFactorJ { get { return copy.ConversionFactorJ; } set { copy.ConversionFactorJ = value; } }
			public double ConversionFactorK { get { return copy.ConversionFactorK; } set { copy.ConversionFactorK = value; } }
			public double ConversionFactorAngle { get { return copy.ConversionFactorAngle; } set { copy.ConversionFactorAngle = value; } }
			public double ConversionFactorR { get { return copy.ConversionFactorR; } set { copy.ConversionFactorR = value; } }
			public double ConversionFactorF { get { return copy.ConversionFactorF; } set { copy.ConversionFactorF = value; } }
			protected override void Write (ncMachineDef def) {
				def.ConversionFactorX = copy.ConversionFactorX;
				def.ConversionFactorY = copy.ConversionFactorY;
				def.ConversionFactorZ = copy.ConversionFactorZ;
				def.ConversionFactorI = copy.ConversionFactorI;
				def.ConversionFactorJ = copy.ConversionFactorJ;
				def.ConversionFactorK = copy.ConversionFactorK;
				def.ConversionFactorAngle = copy.ConversionFactorAngle;
				def.ConversionFactorR = copy.ConversionFactorR;
				def.ConversionFactorF = copy.ConversionFactorF;
			}
		}

		public class PartEdit : DefEdit
		{
			public PartEdit (ncMachineDef def) : base(def) { }
			[Category("Scale")] public double ScaleX { get { return copy.PartPositioning.Scale.X; } set { copy.PartPositioning.Scale.X = value; } }
			[Category("Scale")] public double ScaleY { get { return copy.PartPositioning.Scale.Y; } set { copy.PartPositioning.Scale.Y = value; } }
			[Category("Scale")] public double ScaleZ { get { return copy.PartPositioning.Scale.Z; } set { copy.PartPositioning.Scale.Z = value; } }
			[Category("Rotation")] public double RotationX { get { return copy.PartPositioning.Rotation.X; } set { copy.PartPositioning.Rotation.X = value; } }
			[Category("Rotation")] public double RotationY { get { return copy.PartPositioning.Rotation.Y; } set { copy.PartPositioning.Rotation.Y = value; } }
			[Category("Rotation")] public double RotationZ { get { return copy.PartPositioning.Rotation.Z; } set { copy.PartPositioning.Rotation.Z = value; } }
			[Category("Translation")] public double TranslationX { get { return copy.PartPositioning.Translation.X; } set { copy.PartPositioning.Translation.X = value; } }
			[Category("Translation")] public double TranslationY { get { return copy.PartPositioning.Translation.Y; } set { copy.PartPositioning.Translation.Y = value; } }
			[Category("Translation")] public double TranslationZ { get { return copy.PartPositioning.Translation.Z; } set { copy.PartPositioning.Translation.Z = value; } }
			[Category("Centering")] public ncPartPos.CenteringType CenteringTypeX { get { return copy.PartPositioning.CenteringTypeX; } set { copy.PartPositioning.CenteringTypeX = value; } }
			[Category("Centering")] public ncPartPos.CenteringType CenteringTypeY { get { return copy.PartPositioning.CenteringTypeY; } set { copy.PartPositioning.CenteringTypeY = value; } }
			[Category("Centering")] public ncPartPos.CenteringType CenteringTypeZ { get { return copy.PartPositioning.CenteringTypeZ; } set { copy.PartPositioning.CenteringTypeZ = value; } }
			protected override void Write (ncMachineDef def) { def.PartPositioning = copy.PartPositioning.Clone(); }
		}
		#endregion

		#region Kinematics
		/// <summary>
		/// Edits KinGUI's working copy of a kinematics in place: the directions (Rot) and origins
		/// (Ori) of the rotary axes and which linear axes move the table.
		/// </summary>
		public class KinEdit : CustomPropertyGrid
		{
			private Kinematics kin;
			public KinEdit (Kinematics kin) { this.kin = kin; }
			[Category("Rot1")] public double Rot1X { get { return kin.Rot[0].X; } set { kin.Rot[0].X = value; } }
			[Category("Rot1")] public double Rot1Y { get { return kin.Rot[0].Y; } set { kin.Rot[0].Y = value; } }
			[Category("Rot1")] public double Rot1Z { get { return kin.Rot[0].Z; } set { kin.Rot[0].Z = value; } }
			[Category("Rot2")] public double Rot2X { get { return kin.Rot[1].X; } set { kin.Rot[1].X = value; } }
			[Category("Rot2")] public double Rot2Y { get { return kin.Rot[1].Y; } set { kin.Rot[1].Y = value; } }
			[Category("Rot2")] public double Rot2Z { get { return kin.Rot[1].Z; } set { kin.Rot[1].Z = value; } }
			[Category("Ori1")] public double Ori1X { get { return kin.Ori[0].X; } set { kin.Ori[0].X = value; } }
			[Category("Ori1")] public double Ori1Y { get { return kin.Ori[0].Y; } set { kin.Ori[0].Y = value; } }
			[Category("Ori1")] public double Ori1Z { get { return kin.Ori[0].Z; } set { kin.Ori[0].Z = value; } }
			[Category("Ori2")] public double Ori2X { get { return kin.Ori[1].X; } set { kin.Ori[1].X = value; } }
			[Category("Ori2")] public double Ori2Y { get { return kin.Ori[1].Y; } set { kin.Ori[1].Y = value; } }
			[Category("Ori2")] public double Ori2Z { get { return kin.Ori[1].Z; } set { kin.Ori[1].Z = value; } }
			[Category("Table")] public bool TableX { get { return kin.TableX; } set { kin.TableX = value; } }
			[Category("Table")] public bool TableY { get { return kin.TableY; } set { kin.TableY = value; } }
			[Category("Table")] public bool TableZ { get { return kin.TableZ; } set { kin.TableZ = value; } }
		}

		/// <summary>
		/// Edits an element of KinGUI's working copy in place: its motion type and its part.
		/// </summary>
		public class ElementEdit : CustomPropertyGrid
		{
			private ncKinElement element;
			public ElementEdit (ncKinElement element) { this.element = element; }
			public ncKinElement.ElementType Type { get { return element.Type; } set { element.Type = value; } }
			[Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
			public string StlFileName { get { return element.Part.StlFileName; } set { element.Part.StlFileName = value; } }
			public Color Color { get { return element.Part.Color; } set { element.Part.Color = value; } }
			public bool Transparent { get { return element.Part.Transparent; } set { element.Part.Transparent = value; } }
		}
		#endregion

		#region Machine wizard
		/// <summary>
		/// Edits the parameters of a new machine; the corners of the work dimensions are rows.
		/// </summary>
		public class WizardEdit : CustomPropertyGrid
		{
			public ncMachine.WizardParams wizardParams = new ncMachine.WizardParams();
			public string Name { get { return wizardParams.Name; } set { wizardParams.Name = value; } }
			public ncMachine.WizardMachType MachType { get { return wizardParams.MachType; } set { wizardParams.MachType = value; } }
			public ncMachine.WizardIsoType IsoType { get { return wizardParams.IsoType; } set { wizardParams.IsoType = value; } }
			public bool IncludeKinSample { get { return wizardParams.IncludeKinSample; } set { wizardParams.IncludeKinSample = value; } }
			[Category("Table")] public bool TableX { get { return wizardParams.TableX; } set { wizardParams.TableX = value; } }
			[Category("Table")] public bool TableY { get { return wizardParams.TableY; } set { wizardParams.TableY = value; } }
			[Category("Table")] public bool TableZ { get { return wizardParams.TableZ; } set { wizardParams.TableZ = value; } }
			[Category("Inverted rotation")] public bool InvRot1 { get { return wizardParams.InvRot1; } set { wizardParams.InvRot1 = value; } }
			[Category("Inverted rotation")] public bool InvRot2 { get { return wizardParams.InvRot2; } set { wizardParams.InvRot2 = value; } }
			[Category("WorkDim")] public double MinX { get { return wizardParams.WorkDim.Min.X; } set { wizardParams.WorkDim.Min.X = value; } }
			[Category("WorkDim")] public double MinY { get { return wizardParams.WorkDim.Min.Y; } set { wizardParams.WorkDim.Min.Y = value; } }
			[Category("WorkDim")] public double MinZ { get { return wizardParams.WorkDim.Min.Z; } set { wizardParams.WorkDim.Min.Z = value; } }
			[Category("WorkDim")] public double MaxX { get { return wizardParams.WorkDim.Max.X; } set { wizardParams.WorkDim.Max.X = value; } }
			[Category("WorkDim")] public double MaxY { get { return wizardParams.WorkDim.Max.Y; } set { wizardParams.WorkDim.Max.Y = value; } }
			[Category("WorkDim")] public double MaxZ { get { return wizardParams.WorkDim.Max.Z; } set { wizardParams.WorkDim.Max.Z = value; } }
		}
		#endregion

		#region Tool
		/// <summary>
		/// Edits a tool and its holder. The tool's numbers are its constructor's: HeightComp and
		/// MountAngle first, then, for the milling types, the cutter's; the holder's are D1 to
		/// TAPPER. ncToolConvert builds the tool again from them, so its profiles follow.
		/// </summary>
		public class ToolEdit : CustomPropertyGrid
		{
			/// <summary>The tool has no holder; the holder rows are hidden.</summary>
			public bool nullHolder;
			private double[] toolParams;
			private double[] holderParams;

			public ToolEdit (ncTool tool) {
				Name = tool.Name;
				Nb = tool.Nb;
				Color = tool.Color;
				Type = tool.Type;
				Axis = tool.Axis;
				StlFileName = tool.StlFileName;
				toolParams = new[] { tool.HeightComp, tool.MountAngle }.Concat(tool.Parameters).Concat(new double[11]).Take(11).ToArray();
				nullHolder = tool.Holder == null;
				ncHolder holder = tool.Holder ?? new ncHolder();
				HolderType = holder.Type;
				HolderColor = holder.Color;
				HolderHeightCompensation = holder.HeightComp;
				HolderStlFileName = holder.StlFileName;
				holderParams = holder.Parameters.Concat(new double[7]).Take(7).ToArray();
			}

			public string Name { get; set; }
			public int Nb { get; set; }
			public Color Color { get; set; }
			public ncTool.ToolType Type { get; set; }
			public ncTool.ToolAxis Axis { get; set; }
			public double HeightComp { get { return toolParams[0]; } set { toolParams[0] = value; } }
			public double MountAngle { get { return toolParams[1]; } set { toolParams[1] = value; } }
			public string StlFileName { get; set; }
			public double CuttingLength { get { return toolParams[2]; } set { toolParams[2] = value; } }
			public double NeckLength { get { return toolParams[3]; } set { toolParams[3] = value; } }
			public double Diameter { get { return toolParams[4]; } set { toolParams[4] = value; } }
			public double FlatRadius { get { return toolParams[5]; } set { toolParams[5] = value; } }
			public double CornerRadius { get { return toolParams[6]; } set { toolParams[6] = value; } }
			public double TaperAngle { get { return toolParams[7]; } set { toolParams[7] = value; } }
			public double NeckAngle { get { return toolParams[8]; } set { toolParams[8] = value; } }
			public double ShaftDiameter { get { return toolParams[9]; } set { toolParams[9] = value; } }
			public double ShaftLength { get { return toolParams[10]; } set { toolParams[10] = value; } }
			[Category("Holder")] public ncHolder.HolderType HolderType { get; set; }
			[Category("Holder")] public Color HolderColor { get; set; }
			[Category("Holder")] public double HolderHeightCompensation { get; set; }
			[Category("Holder")] public string HolderStlFileName { get; set; }
			[Category("Holder")] public double D1 { get { return holderParams[0]; } set { holderParams[0] = value; } }
			[Category("Holder")] public double D2 { get { return holderParams[1]; } set { holderParams[1] = value; } }
			[Category("Holder")] public double D3 { get { return holderParams[2]; } set { holderParams[2] = value; } }
			[Category("Holder")] public double D4 { get { return holderParams[3]; } set { holderParams[3] = value; } }
			[Category("Holder")] public double F1 { get { return holderParams[4]; } set { holderParams[4] = value; } }
			[Category("Holder")] public double F2 { get { return holderParams[5]; } set { holderParams[5] = value; } }
			[Category("Holder")] public double TAPPER { get { return holderParams[6]; } set { holderParams[6] = value; } }

			internal static readonly string[] MillRows = { "CuttingLength", "NeckLength", "Diameter", "FlatRadius", "CornerRadius", "TaperAngle", "NeckAngle", "ShaftDiameter", "ShaftLength" };
			private static readonly string[] HolderRows = { "D1", "D2", "D3", "D4", "F1", "F2", "TAPPER" };

			/// <summary>
			/// PROBE and BALLNOSE are built from name, number and colour only, LATHE from an STL
			/// model, the other types as milling cutters.
			/// </summary>
			internal bool IsMill { get { return Type != ncTool.ToolType.PROBE && Type != ncTool.ToolType.BALLNOSE && Type != ncTool.ToolType.LATHE; } }

			protected override void Update () {
				foreach (string name in new string[] { "HolderType", "HolderColor" }) SetBrowsable(name, !nullHolder);
				foreach (string name in new string[] { "HolderHeightCompensation", "HolderStlFileName" }) SetBrowsable(name, !nullHolder && HolderType == ncHolder.HolderType.STL);
				foreach (string name in HolderRows) SetBrowsable(name, !nullHolder && HolderType == ncHolder.HolderType.PARAMETRIC);
			}

			public ncTool ncToolConvert () {
				ncTool tool;
				if (Type == ncTool.ToolType.LATHE) tool = new ncTool(Name, Nb, Color, toolParams[0], toolParams[1], StlFileName);
				else if (IsMill) tool = new ncTool(Name, Nb, Color, toolParams[0], toolParams[1], toolParams[2], toolParams[3], toolParams[4], toolParams[5], toolParams[6], toolParams[7], toolParams[8], toolParams[9], toolParams[10]);
				else tool = new ncTool(Name, Nb, Color);
				tool.Type = Type;
				tool.Axis = Axis;
				if (!nullHolder)
				{
					if (HolderType == ncHolder.HolderType.STL) tool.Holder = new ncHolder(HolderColor, HolderHeightCompensation, HolderStlFileName);
					else tool.Holder = new ncHolder(HolderColor, holderParams[0], holderParams[1], holderParams[2], holderParams[3], holderParams[4], holderParams[5], holderParams[6]);
				}
				return tool;
			}
		}

		/// <summary>
		/// Rows of the tool's type: none for PROBE and BALLNOSE, the model's for LATHE, the
		/// cutter's for the milling types.
		/// </summary>
		public static void ToolEditUpdateAttributes (ToolEdit edit) {
			bool parametric = edit.Type != ncTool.ToolType.PROBE && edit.Type != ncTool.ToolType.BALLNOSE;
			edit.SetBrowsable("HeightComp", parametric);
			edit.SetBrowsable("MountAngle", parametric);
			edit.SetBrowsable("StlFileName", edit.Type == ncTool.ToolType.LATHE);
			foreach (string name in ToolEdit.MillRows) edit.SetBrowsable(name, edit.IsMill);
		}
		#endregion

		#region Lexer
		/// <summary>
		/// Edits a lexer entry; its links are edited as links and stay as they were.
		/// </summary>
		public class EntryEdit : CustomPropertyGrid
		{
			private ncLexerEntry entry;
			public EntryEdit (ncLexerEntry entry) { this.entry = entry.Clone(); }
			public string CmdName { get { return entry.CmdName; } set { entry.CmdName = value; } }
			public Color Color { get { return entry.Color; } set { entry.Color = value; } }
			// patterns may span lines (verbose regular expressions)
			[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
			public string Pattern { get { return entry.Pattern; } set { entry.Pattern = value; } }
			public bool KeepIfFound { get { return entry.KeepIfFound; } set { entry.KeepIfFound = value; } }
			public ncLexerEntry ncLexerEntryConvert () { return entry.Clone(); }
		}

		public class LinkEdit : CustomPropertyGrid
		{
			private ncLexerLink link;
			public LinkEdit (ncLexerLink link) { this.link = link.Clone(); }
			[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
			public string Pattern { get { return link.Pattern; } set { link.Pattern = value; } }
			public ncLexerLink.CmdType Cmd { get { return link.Cmd; } set { link.Cmd = value; } }
			public bool IsRegex { get { return link.IsRegex; } set { link.IsRegex = value; } }
			public int MatchNumber { get { return link.MatchNumber; } set { link.MatchNumber = value; } }
			// a link whose pattern is the argument itself has no match to number
			protected override void Update () { SetReadOnly("MatchNumber", !link.IsRegex); }
			public ncLexerLink ncLexerLinkConvert () { return link.Clone(); }
		}
		#endregion
	}

	/// <summary>
	/// A grid row built at run time: a category, a name that identifies it, the label shown and
	/// its value, which the grid edits in place.
	/// </summary>
	public class CustomProperty
	{
		public string Category;
		public string Name;
		public string DisplayName;
		public object Value;

		public CustomProperty (string category, string name, string displayName, object value) {
			Category = category;
			Name = name;
			DisplayName = displayName;
			Value = value;
		}

		internal class Descriptor : PropertyDescriptor
		{
			private CustomProperty property;
			private bool readOnly;
			public Descriptor (CustomProperty property, bool readOnly) : base(property.Name, null) {
				this.property = property;
				this.readOnly = readOnly;
			}
			public override string Category { get { return property.Category; } }
			public override string DisplayName { get { return property.DisplayName; } }
			public override Type ComponentType { get { return typeof(CustomPropertyGrid); } }
			public override bool IsReadOnly { get { return readOnly; } }
			public override Type PropertyType { get { return property.Value.GetType(); } }
			public override bool CanResetValue (object component) { return false; }
			public override object GetValue (object component) { return property.Value; }
			public override void SetValue (object component, object value) {
				property.Value = value;
				OnValueChanged(component, EventArgs.Empty);
			}
			public override void ResetValue (object component) { }
			public override bool ShouldSerializeValue (object component) { return false; }
		}
	}
}
