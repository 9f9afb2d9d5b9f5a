/*
 * Lists the preset machines and maps each to its builder, naming the result after its preset.
 */
namespace BeldeNia
{
    public partial class ncMachine
    {
        /// <summary>
        /// The preset machines that ncMachine builds (FromPreset)
        /// </summary>
        public enum Preset
        {
            GCode, Motion, Machining, Bevel, ThreePointArc, CenterAngleArc, Rotary, BevelSubprograms, Mill
        }

        /// <summary>
        /// Create a preset machine, named after its preset
        /// </summary>
        public static ncMachine FromPreset(Preset preset)
        {
            // Presets are tested in enum order. Mill, and any value that matches none of the
            // earlier tests (such as an undefined cast integer), falls through to
            // BuildMillMachine.
            ncMachine machine =
                preset == Preset.GCode ? BuildGCodeMachine(true, true, true) :
                preset == Preset.Motion ? BuildMotionMachine() :
                preset == Preset.Machining ? BuildMachiningMachine() :
                preset == Preset.Bevel ? CreateBevelMachine() :
                preset == Preset.ThreePointArc ? CreateThreePointArcMachine() :
                preset == Preset.CenterAngleArc ? CreateCenterAngleArcMachine() :
                preset == Preset.Rotary ? CreateRotaryMachine() :
                preset == Preset.BevelSubprograms ? BuildBevelSubprogramsMachine() : BuildMillMachine();
            // Preset.Rotary yields the name Rotary; an undefined value yields its number as text.
            machine.Name = preset.ToString();
            return machine;
        }
    }
} //end namespace
