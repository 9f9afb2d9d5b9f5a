/*
 * Builds machines with the wizard and checks its output: every machine type combined with every
 * ISO type gives lexer entries, offset tables and kinematic elements whose parts have a position.
 * One inversion flag set at a time must flip only its own rotation axis. A cloned definition must
 * not share offsets, stock or home position with the original.
 */
using System;
using System.Linq;
using Xunit;

namespace BeldeNia.Tests
{
    public class MachineTests
    {
        [Fact]
        public void EveryWizardChoiceBuildsLexerDefinitionAndKinematics()
        {
            foreach (ncMachine.WizardMachType mach in Enum.GetValues(typeof(ncMachine.WizardMachType)))
                foreach (ncMachine.WizardIsoType iso in Enum.GetValues(typeof(ncMachine.WizardIsoType)))
                {
                    var m = new ncMachine(new ncMachine.WizardParams { MachType = mach, IsoType = iso, IncludeKinSample = true });
                    Assert.NotEmpty(m.Lexer.LexerEntries);
                    Assert.NotEmpty(m.Definition.OffsetTables);
                    Assert.NotEmpty(m.Kin.Elements);
                    Assert.All(m.Kin.Elements, e => Assert.NotNull(e.Part.Position));
                }
        }

        [Fact]
        public void EachInvertedRotationInvertsItsOwnAxis()
        {
            // With the XYZAB table-table type, the first rotation is about X and the second about
            // Y.
            Func<bool, bool, ncCoord[]> rot = (inv1, inv2) => new ncMachine(new ncMachine.WizardParams
                { MachType = ncMachine.WizardMachType.XYZAB_TABLE_TABLE, InvRot1 = inv1, InvRot2 = inv2 }).Kin.Rot;
            // Adding 0 turns a negative zero into a positive zero before the values are compared.
            Assert.Equal(new[] { 1.0, 0, 0, 0, -1, 0 }, rot(false, true).SelectMany(r => new[] { r.X, r.Y, r.Z }).Select(d => d + 0));
            Assert.Equal(new[] { -1.0, 0, 0, 0, 1, 0 }, rot(true, false).SelectMany(r => new[] { r.X, r.Y, r.Z }).Select(d => d + 0));
        }

        [Fact]
        public void DefinitionCloneIsDeep()
        {
            var def = new ncMachine(new ncMachine.WizardParams { IncludeKinSample = true }).Definition;
            var clone = def.Clone();
            clone.OffsetTables[0].XYZ.X = 5;
            clone.DefaultStock.Max.Z = 5;
            clone.HomePosXYZ.Z = 5;
            Assert.Equal(0, def.OffsetTables[0].XYZ.X);
            // 150 is the Z of the stock maximum and of the home position in a default wizard
            // definition.
            Assert.Equal(150, def.DefaultStock.Max.Z);
            Assert.Equal(150, def.HomePosXYZ.Z);
        }
    }
}
