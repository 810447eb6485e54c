/*
 * Checks ConfigurationManager through IConfiguration with one set that passes every validator kind
 * and several sets that each break one rule. The target starts with known values so each refused
 * set can be shown to change nothing.
 */
using System.IO;
using OpenRTM.Core;
using Xunit;

namespace OpenRTM.Core.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// The cast to int works because Step's text is converted to int before validators run.
        /// </summary>
        private class EvenValidator : IValidator
        {
            public bool Validate(object value)
            {
                return (int)value % 2 == 0;
            }
        }

        private class Target
        {
            [RangeValidator(0, 10)]
            public int Gain;

            [StringLengthValidator(1, 8)]
            public string Name { get; set; }

            [SelectionValidator("fast", "slow")]
            public string Mode;

            [MatchValidator("^[a-z]+[0-9]$")]
            public string Port;

            [CustomValidator(typeof(EvenValidator))]
            public int Step;
        }

        /// <summary>
        /// xUnit builds a new test class instance per test, so every test starts from these values.
        /// </summary>
        private readonly Target _target = new Target { Gain = 1, Name = "old", Mode = "slow", Port = "p0", Step = 2 };
        private readonly IConfiguration _configuration;

        public ConfigurationTests()
        {
            var configManager = new ConfigurationManager(_target);
            // Each refused set breaks one rule: motor-left is 10 characters against a limit of 8,
            // medium is not a choice, P0 starts with an uppercase letter, 3 is odd, and Speed
            // names no member.
            configManager.Load(new StringReader(@"<ConfigurationSets>
  <ConfigurationSet ID=""default"" Description=""valid"">
    <Configuration Name=""Gain"">3</Configuration>
    <Configuration Name=""Name"">motor</Configuration>
    <Configuration Name=""Mode"">fast</Configuration>
    <Configuration Name=""Port"">p1</Configuration>
    <Configuration Name=""Step"">4</Configuration>
  </ConfigurationSet>
  <ConfigurationSet ID=""overflow"" Description=""Gain is out of range"">
    <Configuration Name=""Name"">wheel</Configuration>
    <Configuration Name=""Gain"">11</Configuration>
  </ConfigurationSet>
  <ConfigurationSet ID=""long""><Configuration Name=""Name"">motor-left</Configuration></ConfigurationSet>
  <ConfigurationSet ID=""mode""><Configuration Name=""Mode"">medium</Configuration></ConfigurationSet>
  <ConfigurationSet ID=""port""><Configuration Name=""Port"">P0</Configuration></ConfigurationSet>
  <ConfigurationSet ID=""step""><Configuration Name=""Step"">3</Configuration></ConfigurationSet>
  <ConfigurationSet ID=""unknown""><Configuration Name=""Speed"">3</Configuration></ConfigurationSet>
</ConfigurationSets>"));
            // The configuration comes from the protocol manager rather than from a Configuration
            // built directly.
            _configuration = new LocalProtocolManager(null).CreateConfiguration(configManager, "motor0");
        }

        [Fact]
        public void ValidSetIsApplied()
        {
            Assert.True(_configuration.ActivateConfigurationSet("default"));
            // Assert.Equal compares the arrays element by element, so the boxed 3 and 4 match the
            // int fields.
            Assert.Equal(new object[] { 3, "motor", "fast", "p1", 4 },
                new object[] { _target.Gain, _target.Name, _target.Mode, _target.Port, _target.Step });
        }

        [Fact]
        public void SetOutOfRangeChangesNothing()
        {
            // Name wheel is checked first and passes, then Gain 11 fails the 0 to 10 range, so
            // Name must still be old.
            Assert.False(_configuration.ActivateConfigurationSet("overflow"));
            Assert.Equal(1, _target.Gain);
            Assert.Equal("old", _target.Name);
        }

        [Fact]
        public void ValidatorsAndUnknownNamesRefuseSets()
        {
            Assert.False(_configuration.ActivateConfigurationSet("long"));
            Assert.False(_configuration.ActivateConfigurationSet("mode"));
            Assert.False(_configuration.ActivateConfigurationSet("port"));
            Assert.False(_configuration.ActivateConfigurationSet("step"));
            Assert.False(_configuration.ActivateConfigurationSet("unknown"));
            // missing names no set at all.
            Assert.False(_configuration.ActivateConfigurationSet("missing"));
            Assert.Equal(new object[] { 1, "old", "slow", "p0", 2 },
                new object[] { _target.Gain, _target.Name, _target.Mode, _target.Port, _target.Step });
        }
    }
}
