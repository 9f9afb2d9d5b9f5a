/*
 * Turns wizard choices into a machine setup: the home position, the default stock, the two Kin.Rot
 * vectors and the Kin.Ori offsets, the machining mode, and, if asked, a sample chain of display
 * elements. ConfigureMachine works in three passes over shared state on Definition and Kin. First
 * it resets Rot and Ori to defaults and creates ten elements, each typed Origin. Next it types the
 * head, torch and table elements from the three Table flags. Last, a switch on MachType sets the
 * mode, orients Rot from the inversion flags and, only when IncludeKinSample is set, sizes,
 * places, retypes and appends that machine's elements.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using static System.Math;

namespace BeldeNia
{
    public partial class ncMachine
    {
        /// <summary>
        /// Every read of DefaultStock and every change to element size, placement or the home
        /// position sits inside an IncludeKinSample block. This matters because DefaultStock is
        /// only assigned from WorkDim when that flag is set. Without the flag, each case still sets
        /// Mode and Kin.Rot but adds no elements. This method only appends to Kin.Elements and
        /// never clears it. A MachType with no matching case leaves Mode unchanged and adds
        /// nothing, but the home, Rot, Ori and Table settings made before the switch still apply.
        /// </summary>
        private void ConfigureMachine(ncMachine.WizardParams wizardParams)
        {
            // With the sample, the home starts 150 above the origin and the stock is a clone of
            // WorkDim. Most cases later replace the home Z with the stock top and some also move
            // home X or Y. The plasma cases leave the home alone, so for them it stays at
            // (0,0,150).
            if (wizardParams.IncludeKinSample)
            {
                // Later cases change single components of this coordinate (X, Y or Z) rather than
                // replacing it, so it must exist before the switch runs.
                Definition.HomePosXYZ = new ncCoord(0.0, 0.0, 150.0);
                // This clone is the only source for every later DefaultStock read. Each case then
                // sets its Type (Block or one of the cylinders) and reads its Min and Max to size
                // parts.
                Definition.DefaultStock = wizardParams.WorkDim.Clone();
            }
            else
            {
                // Without the sample the home stays at the origin, because no case changes
                // HomePosXYZ outside an IncludeKinSample block.
                Definition.HomePosXYZ = new ncCoord(0.0, 0.0, 0.0);
            }
            // Rot and Ori get new two-entry arrays, so values from an earlier setup do not carry
            // over. Both Ori entries start at zero, and some cases later raise only their Z
            // component.
            Kin.Rot = new ncCoord[2];
            Kin.Ori = new ncCoord[2];
            // The defaults are a unit vector along Z for Rot[0] and along Y for Rot[1]. The XYZ
            // and PLASMA_XYZ cases never assign Rot, so they keep these. Every other case
            // overwrites Rot[0], and fixes or flips Rot[1].
            Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
            Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
            Kin.Ori[0] = new ncCoord(0.0, 0.0, 0.0);
            Kin.Ori[1] = new ncCoord(0.0, 0.0, 0.0);
            // The three Table flags are stored as given and also drive the element typing that
            // follows.
            Kin.TableX = wizardParams.TableX;
            Kin.TableY = wizardParams.TableY;
            Kin.TableZ = wizardParams.TableZ;
            // Ten candidate elements are built up front, each typed Origin, with a caption from
            // the string table and a fixed color. Only those a case appends to Kin.Elements are
            // kept; the rest are dropped when the method returns. The torch is the only one built
            // with true as its fourth constructor argument.
            ncKinElement headBaseElement = new ncKinElement(App.Resources.StringTable.GetString219(), Color.LightBlue, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement headElement = new ncKinElement(App.Resources.StringTable.GetString220(), Color.LightBlue, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement tiltTableElement = new ncKinElement(App.Resources.StringTable.GetString221(), Color.LightGray, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement tiltBaseElement = new ncKinElement(App.Resources.StringTable.GetString222(), Color.White, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement tableElement = new ncKinElement(App.Resources.StringTable.GetString223(), Color.LightGray, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement rotaryBaseElement = new ncKinElement(App.Resources.StringTable.GetString224(), Color.White, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement rotaryTableElement = new ncKinElement(App.Resources.StringTable.GetString225(), Color.LightGray, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement bevelBaseElement = new ncKinElement(App.Resources.StringTable.GetString226(), Color.White, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement bevelHeadElement = new ncKinElement(App.Resources.StringTable.GetString227(), Color.LightGray, ncKinElement.ElementType.Origin, false, false, null);
            ncKinElement torchElement = new ncKinElement(App.Resources.StringTable.GetString228(), Color.LightBlue, ncKinElement.ElementType.Origin, true, false, null);
            // The eight branches cover every combination of the three flags, so exactly one of
            // them runs. A true flag gives that axis to the table side, and the head and torch get
            // the axes left over. These types last into the switch unless a case overrides them.
            // Several table-head cases copy headElement.Type into headBaseElement before retyping
            // the head, so they depend on this step running first.
            if (wizardParams.TableX && wizardParams.TableY && wizardParams.TableZ)
            {
                // All three axes on the table: the table elements take AllAxes, the head is set to
                // Origin again, and the torch keeps its constructed Origin type.
                headElement.Type = ncKinElement.ElementType.Origin;
                tableElement.Type = ncKinElement.ElementType.AllAxes;
                rotaryTableElement.Type = ncKinElement.ElementType.AllAxes;
            }
            else if (wizardParams.TableX && wizardParams.TableY && !wizardParams.TableZ)
            {
                // Example: TableX and TableY true and TableZ false gives the table and rotary
                // table PlaneXY and the head and torch AxisZ.
                headElement.Type = ncKinElement.ElementType.AxisZ;
                torchElement.Type = ncKinElement.ElementType.AxisZ;
                tableElement.Type = ncKinElement.ElementType.PlaneXY;
                rotaryTableElement.Type = ncKinElement.ElementType.PlaneXY;
            }
            else if (wizardParams.TableX && !wizardParams.TableY && wizardParams.TableZ)
            {
                headElement.Type = ncKinElement.ElementType.AxisY;
                torchElement.Type = ncKinElement.ElementType.AxisY;
                tableElement.Type = ncKinElement.ElementType.PlaneXZ;
                rotaryTableElement.Type = ncKinElement.ElementType.PlaneXZ;
            }
            else if (!wizardParams.TableX && wizardParams.TableY && wizardParams.TableZ)
            {
                headElement.Type = ncKinElement.ElementType.AxisX;
                torchElement.Type = ncKinElement.ElementType.AxisX;
                tableElement.Type = ncKinElement.ElementType.PlaneYZ;
                rotaryTableElement.Type = ncKinElement.ElementType.PlaneYZ;
            }
            else if (wizardParams.TableX && !wizardParams.TableY && !wizardParams.TableZ)
            {
                // One table axis: the table side gets that axis and the head and torch get the
                // plane of the other two. Only TableX gives the table AxisX and the head PlaneYZ.
                headElement.Type = ncKinElement.ElementType.PlaneYZ;
                torchElement.Type = ncKinElement.ElementType.PlaneYZ;
                tableElement.Type = ncKinElement.ElementType.AxisX;
                rotaryTableElement.Type = ncKinElement.ElementType.AxisX;
            }
            else if (!wizardParams.TableX && !wizardParams.TableY && wizardParams.TableZ)
            {
                headElement.Type = ncKinElement.ElementType.PlaneXY;
                torchElement.Type = ncKinElement.ElementType.PlaneXY;
                tableElement.Type = ncKinElement.ElementType.AxisZ;
                rotaryTableElement.Type = ncKinElement.ElementType.AxisZ;
            }
            else if (!wizardParams.TableX && wizardParams.TableY && !wizardParams.TableZ)
            {
                headElement.Type = ncKinElement.ElementType.PlaneXZ;
                torchElement.Type = ncKinElement.ElementType.PlaneXZ;
                tableElement.Type = ncKinElement.ElementType.AxisY;
                rotaryTableElement.Type = ncKinElement.ElementType.AxisY;
            }
            else if (!wizardParams.TableX && !wizardParams.TableY && !wizardParams.TableZ)
            {
                // No table axes: the head and torch carry all three axes and the table elements
                // stay at Origin.
                headElement.Type = ncKinElement.ElementType.AllAxes;
                torchElement.Type = ncKinElement.ElementType.AllAxes;
                tableElement.Type = ncKinElement.ElementType.Origin;
                rotaryTableElement.Type = ncKinElement.ElementType.Origin;
            }
            // Each case sets Definition.Mode and then orients Kin.Rot. An inversion flag only
            // flips the sign of its unit vector; InvRot1 turns (1,0,0) into (-1,0,0). Four-axis
            // cases read InvRot1 alone and fix Rot[1]. Five-axis and plasma bevel cases also read
            // InvRot2 for Rot[1]. After that, each case builds the sample if IncludeKinSample is
            // set.
            switch (wizardParams.MachType)
            {
                // Three-axis machine. Rot keeps the defaults set above, and the sample is only the
                // table part.
                case ncMachine.WizardMachType.XYZ:
                    Definition.Mode = ncMove.MachiningMode.Standard;
                    if (wizardParams.IncludeKinSample)
                    {
                        // The table part is sized against a 300-unit base and centered on the
                        // stock. For a stock from (0,0,-20) to (600,300,0), Scale X is 600/300 =
                        // 2, Scale Y is 300/300 = 1 and Scale Z takes the larger, 2. The
                        // translation is (300,150,-20). Abs keeps the X and Y scales non-negative
                        // whichever of Min and Max is larger.
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        // Z has no stock-based size of its own here, so it takes the larger of the
                        // X and Y scales.
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        // The table keeps the type from the Table flag branch; for example, all
                        // flags true gives AllAxes.
                        Kin.Elements.Add(tableElement);
                        // Home Z moves from the 150 set earlier to the stock top, 0 in the example
                        // above.
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis table around X. Rot[0] lies along X with its sign from InvRot1, and
                // Rot[1] is fixed along Z.
                case ncMachine.WizardMachType.XYZA_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FourAxisTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        // The stock becomes a cylinder along X. The rotary part starts at the
                        // stock's Min.X and is turned 90 about Y, which replaces the type the flag
                        // branch gave it with Rotation1.
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderX;
                        rotaryTableElement.Part.Position.Translation.X = Definition.DefaultStock.Min.X;
                        // The scale is uniform: the stock top over 150. A Max.Z of 75 gives 0.5 on
                        // all three axes. The divisor is a constant, so this cannot divide by
                        // zero, but a Max.Z of zero or below gives a zero or negative scale.
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.Z / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Rotation.Y = 90.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(rotaryTableElement);
                        // Home moves to the stock's far X end and its top; a stock with Max
                        // (400,·,75) puts home at X 400, Z 75, with Y left at 0.
                        Definition.HomePosXYZ.X = Definition.DefaultStock.Max.X;
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis table around Y, the A-table pattern with Y in place of X. Rot[0] lies
                // along Y and Rot[1] is fixed along Z.
                case ncMachine.WizardMachType.XYZB_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FourAxisTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        // The stock is a cylinder along Y. The part starts at Min.Y, is turned 90
                        // about X and uses the same Max.Z/150 scale. Home moves to Max.Y and
                        // Max.Z.
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderY;
                        rotaryTableElement.Part.Position.Translation.Y = Definition.DefaultStock.Min.Y;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.Z / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Rotation.X = 90.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Y = Definition.DefaultStock.Max.Y;
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis table around Z. Rot[0] lies along Z and Rot[1] is fixed along X.
                case ncMachine.WizardMachType.XYZC_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FourAxisTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        // The stock is a cylinder along Z. The rotary part sits at Min.Z with a
                        // uniform scale of Max.X over 150; a Max.X of 300 gives 2. It is not
                        // rotated, and only home Z moves.
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderZ;
                        rotaryTableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.X / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis head around X. Rot[0] lies along X and Rot[1] is fixed along Y. The
                // four-axis head cases show the same centered block table as the XYZ case and do
                // not append any head element.
                case ncMachine.WizardMachType.XYZA_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FourAxisHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        // Same block sizing as the XYZ case. With a stock from (-50,-50,0) to
                        // (250,100,40), the scales are 1, 0.5 and 1, the translation is (100,25,0)
                        // and home Z becomes 40.
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis head around Y. Rot[0] lies along Y and Rot[1] is fixed along X. The
                // sample is the centered block table.
                case ncMachine.WizardMachType.XYZB_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FourAxisHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Four-axis head around Z. Rot[0] lies along Z and Rot[1] is fixed along X. The
                // sample is the centered block table.
                case ncMachine.WizardMachType.XYZC_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FourAxisHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-table. Rot[0] lies along X and Rot[1] along Y, each with its
                // sign from its own inversion flag.
                case ncMachine.WizardMachType.XYZAB_TABLE_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        // Unlike the three-axis case, the table is not centered on the stock. Its
                        // translation is reset to the origin and its size is taken from the
                        // farthest X or Y stock edge.
                        tableElement.Part.Position.Translation = new ncCoord(0.0, 0.0, 0.0);
                        // stockExtent is the largest absolute value among Min.X, Min.Y, Max.X and
                        // Max.Y. With Min (-100,-50) and Max (200,150) it is 200, so each scale is
                        // 2*200/300 ≈ 1.33, and Z takes the same value.
                        double stockExtent = System.Math.Max(Abs(Definition.DefaultStock.Min.X), Abs(Definition.DefaultStock.Min.Y));
                        stockExtent = System.Math.Max(stockExtent, Abs(Definition.DefaultStock.Max.X));
                        stockExtent = System.Math.Max(stockExtent, Abs(Definition.DefaultStock.Max.Y));
                        tableElement.Part.Position.Scale.X = 2.0 * stockExtent / 300.0;
                        tableElement.Part.Position.Scale.Y = tableElement.Part.Position.Scale.X;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        // The tilt table gets a Clone of the table's scale. The tilt base is
                        // assigned the table's Scale value without Clone.
                        tiltTableElement.Part.Position.Scale = tableElement.Part.Position.Scale.Clone();
                        tiltBaseElement.Part.Position.Scale = tableElement.Part.Position.Scale;
                        // The types set here override the flag branch: the table and tilt table
                        // become Rotation1 and the tilt base Rotation2. The tilt table is turned
                        // 90 about Z, and the base 180 about Y and 90 about Z.
                        tableElement.Type = ncKinElement.ElementType.Rotation1;
                        tiltTableElement.Part.Position.Rotation.Z = 90.0;
                        tiltTableElement.Type = ncKinElement.ElementType.Rotation1;
                        tiltBaseElement.Part.Position.Rotation.Y = 180.0;
                        tiltBaseElement.Part.Position.Rotation.Z = 90.0;
                        tiltBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        // Appended base first, then tilt table, then table. Home Z moves to the
                        // stock top.
                        Kin.Elements.Add(tiltBaseElement);
                        Kin.Elements.Add(tiltTableElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-table with Rot[0] along Y and Rot[1] along X. The sizing matches
                // the AB case, but the table translation is not reset and neither tilt element is
                // rotated, so those parts keep their constructed placement.
                case ncMachine.WizardMachType.XYZBA_TABLE_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        double stockExtent = System.Math.Max(Abs(Definition.DefaultStock.Min.X), Abs(Definition.DefaultStock.Min.Y));
                        stockExtent = System.Math.Max(stockExtent, Abs(Definition.DefaultStock.Max.X));
                        stockExtent = System.Math.Max(stockExtent, Abs(Definition.DefaultStock.Max.Y));
                        tableElement.Part.Position.Scale.X = 2.0 * stockExtent / 300.0;
                        tableElement.Part.Position.Scale.Y = tableElement.Part.Position.Scale.X;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tiltTableElement.Part.Position.Scale = tableElement.Part.Position.Scale.Clone();
                        tiltBaseElement.Part.Position.Scale = tableElement.Part.Position.Scale;
                        // Same types and append order as the AB case: table and tilt table
                        // Rotation1, tilt base Rotation2.
                        tableElement.Type = ncKinElement.ElementType.Rotation1;
                        tiltTableElement.Type = ncKinElement.ElementType.Rotation1;
                        tiltBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(tiltBaseElement);
                        Kin.Elements.Add(tiltTableElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-table with Rot[0] along Z and Rot[1] along X, each sign set by
                // its own inversion flag.
                case ncMachine.WizardMachType.XYZAC_TABLE_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The stock is a cylinder along Z. The rotary table uses a uniform scale
                        // of Max.X over 150, and the rotary base gets a Clone of it. Unlike the
                        // four-axis C case, no translation to Min.Z is set.
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderZ;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.X / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        rotaryBaseElement.Part.Position.Scale = rotaryTableElement.Part.Position.Scale.Clone();
                        // The table is Rotation1 and the base Rotation2, which replaces the
                        // flag-branch type on the table. Only the base is turned 90 about Z. The
                        // base is appended before the table, and home Z moves to the stock top.
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        rotaryBaseElement.Part.Position.Rotation.Z = 90.0;
                        rotaryBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(rotaryBaseElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-table with Rot[0] along Z and Rot[1] along Y. The sample matches
                // the AC case except that the base is not turned.
                case ncMachine.WizardMachType.XYZBC_TABLE_TABLE:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableTable;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderZ;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.X / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        rotaryBaseElement.Part.Position.Scale = rotaryTableElement.Part.Position.Scale.Clone();
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        rotaryBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(rotaryBaseElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-head. Rot[0] lies along X and Rot[1] along Y. The sample puts a
                // rotary part on the table and a second rotation on the head.
                case ncMachine.WizardMachType.XYZAB_TABLE_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The stock is a cylinder along X, and the rotary part uses the Max.Z/150
                        // scale as in the four-axis A case. Its X translation is assigned twice,
                        // and the later value, -200, is what remains.
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderX;
                        rotaryTableElement.Part.Position.Translation.X = Definition.DefaultStock.Min.X;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.Z / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        // Only Ori[1] is raised, to Z 160. Ori[0] stays at zero.
                        Kin.Ori[1].Z = 160.0;
                        rotaryTableElement.Part.Position.Translation.X = -200.0;
                        rotaryTableElement.Part.Position.Rotation.Y = 90.0;
                        headBaseElement.Part.Position.Rotation.Z = 90.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        // The head base copies headElement.Type before the head is retyped
                        // Rotation2, so the base keeps the axes the Table flags gave the head. In
                        // the reverse order the base would also get Rotation2. Both head parts are
                        // turned 90 about Z.
                        headBaseElement.Type = headElement.Type;
                        headElement.Part.Position.Rotation.Z = 90.0;
                        headElement.Type = ncKinElement.ElementType.Rotation2;
                        // The head base, head and rotary part are appended in that order. Home
                        // moves to Max.X and Max.Z.
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.X = Definition.DefaultStock.Max.X;
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-head with Rot[0] along Y and Rot[1] along X. It follows the AB
                // table-head case with the cylinder along Y, a final Y translation of -200, a turn
                // of 90 about X and no turns on the head parts.
                case ncMachine.WizardMachType.XYZBA_TABLE_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderY;
                        rotaryTableElement.Part.Position.Translation.Y = Definition.DefaultStock.Min.Y;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.Z / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        Kin.Ori[1].Z = 160.0;
                        rotaryTableElement.Part.Position.Translation.Y = -200.0;
                        rotaryTableElement.Part.Position.Rotation.X = 90.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        // The same copy-before-retype order as the AB table-head case: the base
                        // keeps the flag-branch head type, and the head becomes Rotation2. Home
                        // moves to Max.Y and Max.Z.
                        headBaseElement.Type = headElement.Type;
                        headElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Y = Definition.DefaultStock.Max.Y;
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-head with Rot[0] along Z and Rot[1] along X. The rotary part
                // sits at Min.Z with a Max.X/150 scale, and Ori[1] Z is 160.
                case ncMachine.WizardMachType.XYZAC_TABLE_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderZ;
                        rotaryTableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.X / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        Kin.Ori[1].Z = 160.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        // Neither head part is turned here. The base copies the flag-branch head
                        // type before the head becomes Rotation2, and only home Z moves.
                        headBaseElement.Type = headElement.Type;
                        headElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis table-head with Rot[0] along Z and Rot[1] along Y. It matches the AC
                // table-head case except that both head parts are turned 90 about Z.
                case ncMachine.WizardMachType.XYZBC_TABLE_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisTableHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.CylinderZ;
                        rotaryTableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        rotaryTableElement.Part.Position.Scale.X = Definition.DefaultStock.Max.X / 150.0;
                        rotaryTableElement.Part.Position.Scale.Y = rotaryTableElement.Part.Position.Scale.X;
                        rotaryTableElement.Part.Position.Scale.Z = rotaryTableElement.Part.Position.Scale.X;
                        Kin.Ori[1].Z = 160.0;
                        headBaseElement.Part.Position.Rotation.Z = 90.0;
                        rotaryTableElement.Type = ncKinElement.ElementType.Rotation1;
                        // The copy must stay ahead of the retype on the following lines, or the
                        // head base would take Rotation2 as well.
                        headBaseElement.Type = headElement.Type;
                        headElement.Part.Position.Rotation.Z = 90.0;
                        headElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(rotaryTableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis head-head. Rot[0] lies along X and Rot[1] along Y. The table is the
                // centered block from the XYZ case, and both rotation types go to the head parts.
                case ncMachine.WizardMachType.XYZAB_HEAD_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        // Both Ori entries get Z 160, unlike the table-head cases, which raise
                        // only Ori[1].
                        Kin.Ori[0].Z = 160.0;
                        Kin.Ori[1].Z = 160.0;
                        // The head base is offset to Y 160 and Z 160 and turned -90 about X. It is
                        // typed Rotation2 and the head Rotation1, both overriding the flag branch.
                        // They are appended as head base, head, then table.
                        headBaseElement.Part.Position.Translation.Y = 160.0;
                        headBaseElement.Part.Position.Translation.Z = 160.0;
                        headBaseElement.Part.Position.Rotation.X = -90.0;
                        headBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        headElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis head-head with Rot[0] along Y and Rot[1] along X, over the same
                // centered block table.
                case ncMachine.WizardMachType.XYZBA_HEAD_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Ori[0].Z = 160.0;
                        Kin.Ori[1].Z = 160.0;
                        // The head base is offset to X 160 and Z 160 and turned 90 about X and -90
                        // about Z. The head is turned 90 about Z and typed Rotation1, with the
                        // base Rotation2.
                        headBaseElement.Part.Position.Translation.X = 160.0;
                        headBaseElement.Part.Position.Translation.Z = 160.0;
                        headBaseElement.Part.Position.Rotation.X = 90.0;
                        headBaseElement.Part.Position.Rotation.Z = -90.0;
                        headBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        headElement.Type = ncKinElement.ElementType.Rotation1;
                        headElement.Part.Position.Rotation.Z = 90.0;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis head-head with Rot[0] along X and Rot[1] along Z. The head parts keep
                // their constructed placement; only the Ori Z values and the types change.
                case ncMachine.WizardMachType.XYZAC_HEAD_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Ori[0].Z = 160.0;
                        Kin.Ori[1].Z = 160.0;
                        headBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        headElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Five-axis head-head with Rot[0] along Y and Rot[1] along Z. Both head parts are
                // turned 90 about Z, and the Ori Z values are 160 as in the other head-head cases.
                case ncMachine.WizardMachType.XYZBC_HEAD_HEAD:
                    Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        tableElement.Part.Position.Scale.X = System.Math.Abs(Definition.DefaultStock.Max.X - Definition.DefaultStock.Min.X) / 300.0;
                        tableElement.Part.Position.Scale.Y = System.Math.Abs(Definition.DefaultStock.Max.Y - Definition.DefaultStock.Min.Y) / 300.0;
                        tableElement.Part.Position.Scale.Z = System.Math.Max(tableElement.Part.Position.Scale.X, tableElement.Part.Position.Scale.Y);
                        tableElement.Part.Position.Translation.X = (Definition.DefaultStock.Min.X + Definition.DefaultStock.Max.X) / 2.0;
                        tableElement.Part.Position.Translation.Y = (Definition.DefaultStock.Min.Y + Definition.DefaultStock.Max.Y) / 2.0;
                        tableElement.Part.Position.Translation.Z = Definition.DefaultStock.Min.Z;
                        Kin.Ori[0].Z = 160.0;
                        Kin.Ori[1].Z = 160.0;
                        headBaseElement.Part.Position.Rotation.Z = 90.0;
                        headBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        headElement.Part.Position.Rotation.Z = 90.0;
                        headElement.Type = ncKinElement.ElementType.Rotation1;
                        Kin.Elements.Add(headBaseElement);
                        Kin.Elements.Add(headElement);
                        Kin.Elements.Add(tableElement);
                        Definition.HomePosXYZ.Z = Definition.DefaultStock.Max.Z;
                    }
                    break;
                // Plasma three-axis cutting uses Standard mode with the default Rot vectors.
                case ncMachine.WizardMachType.PLASMA_XYZ:
                    Definition.Mode = ncMove.MachiningMode.Standard;
                    if (wizardParams.IncludeKinSample)
                    {
                        // The sample is only the torch, typed by the flag branch and not resized.
                        // The stock is a block. With all Table flags true the torch stays at
                        // Origin. No home change is made, so the home stays at (0,0,150).
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        Kin.Elements.Add(torchElement);
                    }
                    break;
                case ncMachine.WizardMachType.PLASMA_XYZAB:
                    // The mode depends on IsoType: TCP gives Bevel, and any other value gives
                    // FiveAxisHeadHead. Rot[0] lies along X and Rot[1] along Y.
                    if (wizardParams.IsoType == ncMachine.WizardIsoType.TCP)
                    {
                        Definition.Mode = ncMove.MachiningMode.Bevel;
                    }
                    else
                    {
                        Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    }
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The torch and bevel head become Rotation1 and the bevel base Rotation2,
                        // replacing the torch type from the flag branch. A Y scale of -1 mirrors
                        // both bevel parts, which are also turned -90 about Z and raised 50 in Z.
                        torchElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelHeadElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        bevelHeadElement.Part.Position.Scale.Y = -1.0;
                        bevelBaseElement.Part.Position.Scale.Y = -1.0;
                        bevelHeadElement.Part.Position.Rotation.Z = -90.0;
                        bevelBaseElement.Part.Position.Rotation.Z = -90.0;
                        bevelHeadElement.Part.Position.Translation.Z = 50.0;
                        bevelBaseElement.Part.Position.Translation.Z = 50.0;
                        // Both Ori entries get Z 300, above the 160 used for the milling heads.
                        // The stock is set to a block of WorkDim size, and the home is not
                        // changed.
                        Kin.Ori[0].Z = 300.0;
                        Kin.Ori[1].Z = 300.0;
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        // The bevel base, bevel head and torch are appended in that order, so the
                        // torch comes last, as in every plasma bevel case.
                        Kin.Elements.Add(bevelBaseElement);
                        Kin.Elements.Add(bevelHeadElement);
                        Kin.Elements.Add(torchElement);
                    }
                    break;
                // Same Bevel or FiveAxisHeadHead choice from IsoType. Rot[0] lies along Y and
                // Rot[1] along X.
                case ncMachine.WizardMachType.PLASMA_XYZBA:
                    if (wizardParams.IsoType == ncMachine.WizardIsoType.TCP)
                    {
                        Definition.Mode = ncMove.MachiningMode.Bevel;
                    }
                    else
                    {
                        Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    }
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The same types, 50 rise and Ori Z of 300 as the AB plasma case, but
                        // without the mirroring and the -90 turn about Z.
                        torchElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelHeadElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        bevelHeadElement.Part.Position.Translation.Z = 50.0;
                        bevelBaseElement.Part.Position.Translation.Z = 50.0;
                        Kin.Ori[0].Z = 300.0;
                        Kin.Ori[1].Z = 300.0;
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        Kin.Elements.Add(bevelBaseElement);
                        Kin.Elements.Add(bevelHeadElement);
                        Kin.Elements.Add(torchElement);
                    }
                    break;
                // Same Bevel or FiveAxisHeadHead choice from IsoType. Rot[0] lies along X and
                // Rot[1] along Z.
                case ncMachine.WizardMachType.PLASMA_XYZAC:
                    if (wizardParams.IsoType == ncMachine.WizardIsoType.TCP)
                    {
                        Definition.Mode = ncMove.MachiningMode.Bevel;
                    }
                    else
                    {
                        Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    }
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(-1.0, 0.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(1.0, 0.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The bevel head turns 90 about Z. The base gets a whole new rotation
                        // (0,90,90) and translation (0,250,250), which replace those coordinates
                        // instead of editing one component.
                        bevelHeadElement.Part.Position.Rotation.Z = 90.0;
                        bevelBaseElement.Part.Position.Rotation = new ncCoord(0.0, 90.0, 90.0);
                        bevelBaseElement.Part.Position.Translation = new ncCoord(0.0, 250.0, 250.0);
                        torchElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelHeadElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        // Both Ori entries get Z 250, the same height the base is placed at. The
                        // types and append order match the other plasma bevel cases.
                        Kin.Ori[0].Z = 250.0;
                        Kin.Ori[1].Z = 250.0;
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        Kin.Elements.Add(bevelBaseElement);
                        Kin.Elements.Add(bevelHeadElement);
                        Kin.Elements.Add(torchElement);
                    }
                    break;
                // Same Bevel or FiveAxisHeadHead choice from IsoType. Rot[0] lies along Y and
                // Rot[1] along Z.
                case ncMachine.WizardMachType.PLASMA_XYZBC:
                    if (wizardParams.IsoType == ncMachine.WizardIsoType.TCP)
                    {
                        Definition.Mode = ncMove.MachiningMode.Bevel;
                    }
                    else
                    {
                        Definition.Mode = ncMove.MachiningMode.FiveAxisHeadHead;
                    }
                    if (wizardParams.InvRot1)
                    {
                        Kin.Rot[0] = new ncCoord(0.0, -1.0, 0.0);
                    }
                    else
                    {
                        Kin.Rot[0] = new ncCoord(0.0, 1.0, 0.0);
                    }
                    if (wizardParams.InvRot2)
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, -1.0);
                    }
                    else
                    {
                        Kin.Rot[1] = new ncCoord(0.0, 0.0, 1.0);
                    }
                    if (wizardParams.IncludeKinSample)
                    {
                        // The base gets rotation (0,90,0) and is placed at X -250, Z 250. The
                        // bevel head keeps its constructed placement, and both Ori entries get Z
                        // 250.
                        bevelBaseElement.Part.Position.Rotation = new ncCoord(0.0, 90.0, 0.0);
                        bevelBaseElement.Part.Position.Translation = new ncCoord(-250.0, 0.0, 250.0);
                        torchElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelHeadElement.Type = ncKinElement.ElementType.Rotation1;
                        bevelBaseElement.Type = ncKinElement.ElementType.Rotation2;
                        Kin.Ori[0].Z = 250.0;
                        Kin.Ori[1].Z = 250.0;
                        // The stock is a block, and the base, bevel head and torch are appended in
                        // that order. The home stays at (0,0,150), as in the other plasma cases.
                        Definition.DefaultStock.Type = ncStock.StockType.Block;
                        Kin.Elements.Add(bevelBaseElement);
                        Kin.Elements.Add(bevelHeadElement);
                        Kin.Elements.Add(torchElement);
                    }
                    break;
            }
        }
    }
}
