/*
 * Tests the trial and activation rules of the FileProcessor licence. The trial record is kept in
 * machine-scoped isolated storage under the name m_Name. TestActivation joins the program's
 * registered key handler with an ISTemporaryActivationHandler for that name, so every instance
 * made with m_Name reads and writes one shared record. The constructor and Dispose both remove
 * that store, so no record passes from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using GenericLicense;
using Xunit;

namespace Tests
{
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Both options of the temporary-activation settings answer false for every handler built
        /// here.
        /// </summary>
        class Settings : ITempActivationSettings
        {
            public bool AllowLocalSaveOnGlobalSaveError { get { return false; } }
            public bool PrefereGlobalActivationKey { get { return false; } }
        }

        /// <summary>
        /// The key handler is taken from the registered FileProcessor program and cast to the
        /// generic interface that the base constructor needs.
        /// </summary>
        class TestActivation : Activation<BaseKeyData>
        {
            public TestActivation(string progName)
                : base((IKeyHandler<BaseKeyData>)AllSupportedPrograms.Instance[ProgramName.FileProcessor].KeyHandler,
                       new ISTemporaryActivationHandler(progName, new Settings())) { }
        }

        const string m_Name = "JallaVoTest";

        // Each test starts with no stored trial (the tests of a class run one after another)
        public LicenceTests() { Dispose(); }

        public void Dispose()
        {
            // Removes the isolated store with machine and assembly scope whose evidence is a Url
            // built from m_Name, together with everything in it.
            IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null,
                new Url("http://www." + m_Name + ".be")).Remove();
        }

        [Fact]
        public void TrialStartsOnFirstUseAndSurvivesNewInstance()
        {
            TestActivation first = new TestActivation(m_Name);
            // Read once, right after the trial begins, so the second instance can be compared
            // against it.
            long remaining = first.RemainingTimeInTicks;
            Assert.True(first.InTrial && first.IsActivationActive && !first.IsActivated);
            // A trial that has just started has between 29.9 days and the full TrialPeriod left.
            Assert.InRange(remaining, TimeSpan.FromDays(29.9).Ticks, Activation<BaseKeyData>.TrialPeriod.Ticks);

            TestActivation second = new TestActivation(m_Name);
            Assert.True(second.InTrial);
            Assert.Equal(first.TempActivationHandler.TempActivation.Start, second.TempActivationHandler.TempActivation.Start);
            // Strictly less, because the second instance keeps the first one's start and time has
            // passed.
            Assert.True(second.RemainingTimeInTicks < remaining);
        }

        [Fact]
        public void TrialPastItsLengthIsExpiredAndCannotRestart()
        {
            var store = new ISTemporaryActivationHandler(m_Name, new Settings());
            store.Initialize();
            // Records a trial that began 31 days ago, so a new activation finds it in trial but no
            // longer active.
            store.SetActivationPeriod(DateTime.Now.AddDays(-31), Activation<BaseKeyData>.TrialPeriod, SerialNumber.Null, null, null, false);
            DateTime start = store.TempActivation.Start;

            TestActivation activation = new TestActivation(m_Name);
            Assert.True(activation.InTrial);
            Assert.False(activation.IsActivationActive);

            // A recorded number keeps its first start, whether its period is set again or the empty number is entered
            activation.TempActivationHandler.SetActivationPeriod(DateTime.Now, Activation<BaseKeyData>.TrialPeriod, SerialNumber.Null, null, null, false);
            activation.SetActivationNumber(SerialNumber.Null, null);
            activation = new TestActivation(m_Name);
            Assert.False(activation.IsActivationActive);
            Assert.Equal(start, activation.TempActivationHandler.TempActivation.Start);

            // A number never recorded gets its period and becomes the active one
            SerialNumber key = new SerialNumber("QUJDREVGR0hJSktMTU5PUA==");
            // A new number with a 10-day period; a fresh instance then reads it back as the active
            // period.
            activation.TempActivationHandler.SetActivationPeriod(DateTime.Now, TimeSpan.FromDays(10), key, "Acme", 0, false);
            TemporaryActivation period = new TestActivation(m_Name).TempActivationHandler.TempActivation;
            Assert.Equal(key, period.ActivationNumber);
            Assert.InRange(period.RemainingTicks, TimeSpan.FromDays(9.9).Ticks, TimeSpan.FromDays(10).Ticks);
        }

        [Fact]
        public void MadeUpNumberDoesNotActivate()
        {
            TestActivation activation = new TestActivation(m_Name);
            bool accepted = false;
            // An exception is also taken as a refusal, so accepted stays false.
            try { accepted = activation.SetActivationNumber(new SerialNumber("ABCDEFGHIJKLMNOPQRSTUVWXYZ012345"), "JallaVo"); }
            catch (Exception) { }
            Assert.False(accepted);
            Assert.False(activation.IsActivated);
            // A new instance is not activated either, so the refused number was not stored.
            Assert.False(new TestActivation(m_Name).IsActivated);
        }

        [Fact]
        public void SameProgramIsFoundInASet()
        {
            var set = new HashSet<SupportedProgram> { AllSupportedPrograms.Instance[ProgramName.FileProcessor] };
            // A separately built SupportedProgram with the same program and name must be found, so
            // set lookup must not rest on object identity.
            Assert.True(set.Contains(new SupportedProgram(ProgramName.FileProcessor, "JallaVo")));
        }

        [Theory]
        [InlineData("not a key!")]
        [InlineData("QUJD")]
        public void ParserRefusesMalformedNumber(string number)
        {
            IKeyParser parser = AllSupportedPrograms.Instance[ProgramName.FileProcessor].KeyHandler.CreateParser();
            // ThrowsAny accepts an exception of any type, including derived ones.
            Assert.ThrowsAny<Exception>(() => parser.Parse(new SerialNumber(number)));
        }
    }
}
