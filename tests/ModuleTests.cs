/*
 * Each test builds a fresh Host whose COMMSTX texts go into a queue, drives its inputs by name,
 * then compares the concatenated sent text or its feedback outputs with what the module should
 * produce. Sends can come from timer threads, from a Task and from the test thread, so WaitFor
 * polls for text that arrives later, such as periodic polls or commands held back by the message
 * spacing.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Example;
using Xunit;

namespace Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// A concurrent queue is used because texts can be enqueued from timer and task threads
        /// while the test thread reads them.
        /// </summary>
        private readonly ConcurrentQueue<string> sent = new ConcurrentQueue<string>();

        /// <summary>
        /// Both parameters default to 0; NoPollAtZeroInterval shows that a zero poll interval sends
        /// nothing on its own.
        /// </summary>
        private Host Start( ushort pollInterval = 0, ushort txMessageSpacing = 0 )
        {
            return new Host( pollInterval, txMessageSpacing, sent.Enqueue );
        }

        private string Sent()
        {
            return string.Concat( sent );
        }

        /// <summary>
        /// Checks the condition every 10 ms for up to 10 seconds, then asserts it once more, so a
        /// timeout fails the test instead of hanging it.
        /// </summary>
        private static void WaitFor( Func<bool> condition )
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds( 10 );
            while ( !condition() && DateTime.UtcNow < deadline )
                Thread.Sleep( 10 );
            Assert.True( condition() );
        }

        /// <summary>
        /// The expected text is the whole of what was sent, so the empty case checks that SOURCESET
        /// 4 sends nothing at all.
        /// </summary>
        [Theory]
        [InlineData( "MUTEON", "mute1\r" )]
        [InlineData( "MUTEOFF", "mute0\r" )]
        [InlineData( "HEADPHONEON", "phones1\r" )]
        [InlineData( "HEADPHONEOFF", "phones0\r" )]
        [InlineData( "VOLUMEUP", "vol+\r" )]
        [InlineData( "VOLUMEDOWN", "vol-\r" )]
        [InlineData( "VOLUMESET 35", "setvol35\r" )]
        [InlineData( "SOURCESET 2", "inputD2\r" )]
        [InlineData( "SOURCESET 3", "inputA3\r" )]
        [InlineData( "SOURCESET 4", "" )]
        public void EachInputSendsItsCommand( string line, string expected )
        {
            Host host = Start();
            host.Drive( line );
            Assert.Equal( expected, Sent() );
        }

        [Theory]
        [InlineData( "MAINPOWERON", "mute1\rphones0\r", "power1\r" )]
        [InlineData( "MAINPOWEROFF", "mute0\rphones1\r", "power0\r" )]
        public void PowerSendsItsCommandAndClearsMuteHeadphoneAndVolumeFeedback( string line, string replies, string expected )
        {
            Host host = Start();
            // The replies set the mute, headphone, volume and bass feedback first, so the
            // assertion below can show that power clears all but CURRENTBASS, which stays at 2.
            host.Drive( "COMMSRX " + replies + "volume30\rbass2\r" );
            host.Drive( line );
            Assert.Equal( expected, Sent() );
            Assert.Equal( "MAINPOWERISON=0 MAINPOWERISOFF=0 MUTEISON=0 MUTEISOFF=0 HEADPHONEISON=0 HEADPHONEISOFF=0 "
                + "CURRENTSOURCE=0 CURRENTVOLUME=0 CURRENTBASS=2", host.Feedback() );
        }

        [Theory]
        [InlineData( "VOLUMEUP", "mute0\rvol+\r" )]
        [InlineData( "VOLUMEDOWN", "mute0\rvol-\r" )]
        public void VolumeStepUnmutesFirst( string line, string expected )
        {
            Host host = Start();
            // Reporting mute on first is what makes the step send mute0 ahead of its own command.
            host.Drive( "COMMSRX mute1\r" );
            host.Drive( line );
            Assert.Equal( expected, Sent() );
        }

        [Theory]
        [InlineData( "bass0", "BASSUP", "bass1\r" )]
        [InlineData( "bass1", "BASSUP", "bass+\r" )]
        [InlineData( "bass2", "BASSDOWN", "bass-\r" )]
        [InlineData( "bass1", "BASSDOWN", "bass0\r" )]
        public void BassStepsFromTheReportedLevel( string reply, string line, string expected )
        {
            Host host = Start();
            // The command chosen depends on the last reported level: from bass0, BASSUP sends
            // bass1, while from bass1 it sends bass+.
            host.Drive( "COMMSRX " + reply + "\r" );
            host.Drive( line );
            Assert.Equal( expected, Sent() );
        }

        [Theory]
        [InlineData( "power", "MAINPOWERISON", "MAINPOWERISOFF" )]
        [InlineData( "mute", "MUTEISON", "MUTEISOFF" )]
        [InlineData( "phones", "HEADPHONEISON", "HEADPHONEISOFF" )]
        public void OnOffRepliesSetTheirPair( string prefix, string on, string off )
        {
            Host host = Start();
            host.Drive( "COMMSRX " + prefix + "1\r" );
            // Both outputs of the pair are read, so each reply must set one and clear the other.
            Assert.Equal( (1, 0), ( host.Output( on ), host.Output( off ) ) );
            host.Drive( "COMMSRX " + prefix + "0\r" );
            Assert.Equal( (0, 1), ( host.Output( on ), host.Output( off ) ) );
        }

        [Theory]
        [InlineData( "input2\r", "CURRENTSOURCE", 2 )]
        [InlineData( "volume35\r", "CURRENTVOLUME", 35 )]
        [InlineData( "bass3\r", "CURRENTBASS", 3 )]
        public void LevelRepliesSetTheirOutput( string reply, string output, int expected )
        {
            Host host = Start();
            host.Drive( "COMMSRX " + reply );
            Assert.Equal( expected, host.Output( output ) );
        }

        [Fact]
        public void ReplyCountsOnceComplete()
        {
            Host host = Start();
            // Without the closing \r, the reply is not counted; the second append completes it to
            // volume35\r.
            host.Drive( "COMMSRX vol" );
            Assert.Equal( 0, host.Output( "CURRENTVOLUME" ) );
            host.Drive( "COMMSRX ume35\r" );
            Assert.Equal( 35, host.Output( "CURRENTVOLUME" ) );
        }

        [Fact]
        public void UnknownReplyChangesNothing()
        {
            Host host = Start();
            host.Drive( "COMMSRX power1\rvolume20\r" );
            string before = host.Feedback();
            host.Drive( "COMMSRX treble5\r" );
            Assert.Equal( before, host.Feedback() );
        }

        [Fact]
        public void FullBufferIsClearedUnparsed()
        {
            Host host = Start();
            // The 9 characters of volume35\r plus 991 x's make 1000 characters, and the complete
            // reply in them is expected not to be reported.
            host.Drive( "COMMSRX volume35\r" + new string( 'x', 991 ) );
            Assert.Equal( 0, host.Output( "CURRENTVOLUME" ) );
            host.Drive( "COMMSRX volume20\r" );
            Assert.Equal( 20, host.Output( "CURRENTVOLUME" ) );
        }

        [Fact]
        public void PollsEachIntervalInOrder()
        {
            Host host = Start( pollInterval: 5 );
            string batch = "power?\rvolume?\rmute?\rbass?\rinput?\rphones?\r";
            // At 5 hundredths, a poll goes every 50 ms; 12 sends are two batches of six queries,
            // and StartsWith allows later polls to follow.
            WaitFor( () => sent.Count >= 12 );
            ( (Crestron.Logos.SplusObjects.UShortParameter)host.Signal( "POLLINTERVAL" ) ).Value = 0;
            Assert.StartsWith( batch + batch, Sent() );
        }

        [Fact]
        public void NoPollAtZeroInterval()
        {
            Host host = Start();
            host.Drive( "MUTEON" );
            // 300 ms is long enough for any poll to show up if one were sent.
            Thread.Sleep( 300 );
            Assert.Equal( "mute1\r", Sent() );
        }

        [Fact]
        public void CommandDuringSpacingIsSentByTheRunningLoop()
        {
            // With 100 hundredths of spacing, the power drive runs on its own task so that the
            // test thread can send MUTEON while it waits.
            Host host = Start( txMessageSpacing: 100 );
            Task power = Task.Run( () => host.Drive( "MAINPOWERON" ) );
            WaitFor( () => sent.Count == 1 );
            host.Drive( "MUTEON" );
            // MUTEON returns with only power1 sent; mute1 appears only once the power task has
            // finished.
            Assert.Equal( "power1\r", Sent() );
            WaitFor( () => power.IsCompleted );
            Assert.Equal( "power1\rmute1\r", Sent() );
        }
    }
}
