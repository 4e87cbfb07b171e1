/*
 * Drives an audio device over a serial link from control-system signals. Pushes on the digital
 * inputs and changes on the analog inputs become text commands of the form word, value and
 * carriage return; these are appended to txQueue and sent one at a time on COMMSTX, with a
 * parameter-set gap between them. A repeating wait is started in FunctionMain and re-armed after
 * each send, and it queries power, volume, mute, bass, input and headphone state. Each
 * carriage-return-terminated reply on COMMSRX is matched by its leading word and written to the
 * matching status output. SendCommand cancels the pending poll before it sends and restarts it
 * afterwards, and the sendingBusy flag lets only one caller drain the queue at a time. A separate
 * set of ControlData helpers builds filtered, chunked console messages and hex dumps.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Amib.Threading;

namespace UserModule_AUDIOCONTROL_SELTAZO__V1_03
{
    /// <summary>
    /// LogosSplusInitialize creates and registers every signal and handler that the other members
    /// use, so it has to have run before any handler fires.
    /// </summary>
    public class UserModuleClass_AUDIOCONTROL_SELTAZO__V1_03 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Digital inputs and digital outputs each count from 0. Analog and serial signals share
        /// one index sequence per direction: COMMSRX 0, SOURCESET 1, VOLUMESET 2 for inputs, and
        /// COMMSTX 0, CURRENTSOURCE 1 onward for outputs. The two parameters use 10 and 11.
        /// LogosSplusInitialize adds each signal to its list keyed by this value.
        /// </summary>
        private const uint COMMSRX__AnalogSerialInput__ = 0;
        private const uint MAINPOWERON__DigitalInput__ = 0;
        private const uint MAINPOWEROFF__DigitalInput__ = 1;
        private const uint VOLUMEUP__DigitalInput__ = 2;
        private const uint VOLUMEDOWN__DigitalInput__ = 3;
        private const uint MUTEON__DigitalInput__ = 4;
        private const uint MUTEOFF__DigitalInput__ = 5;
        private const uint BASSUP__DigitalInput__ = 6;
        private const uint BASSDOWN__DigitalInput__ = 7;
        private const uint HEADPHONEON__DigitalInput__ = 8;
        private const uint HEADPHONEOFF__DigitalInput__ = 9;
        private const uint SOURCESET__AnalogSerialInput__ = 1;
        private const uint VOLUMESET__AnalogSerialInput__ = 2;
        private const uint COMMSTX__AnalogSerialOutput__ = 0;
        private const uint MAINPOWERISON__DigitalOutput__ = 0;
        private const uint MAINPOWERISOFF__DigitalOutput__ = 1;
        private const uint MUTEISON__DigitalOutput__ = 2;
        private const uint MUTEISOFF__DigitalOutput__ = 3;
        private const uint HEADPHONEISON__DigitalOutput__ = 4;
        private const uint HEADPHONEISOFF__DigitalOutput__ = 5;
        private const uint CURRENTSOURCE__AnalogSerialOutput__ = 1;
        private const uint CURRENTVOLUME__AnalogSerialOutput__ = 2;
        private const uint CURRENTBASS__AnalogSerialOutput__ = 3;
        private const uint POLLINTERVAL__Parameter__ = 10;
        private const uint TXMESSAGESPACING__Parameter__ = 11;
        private BufferInput COMMSRX;
        private DigitalInput MAINPOWERON;
        private DigitalInput MAINPOWEROFF;
        private DigitalInput VOLUMEUP;
        private DigitalInput VOLUMEDOWN;
        private DigitalInput MUTEON;
        private DigitalInput MUTEOFF;
        private DigitalInput BASSUP;
        private DigitalInput BASSDOWN;
        private DigitalInput HEADPHONEON;
        private DigitalInput HEADPHONEOFF;
        private AnalogInput SOURCESET;
        private AnalogInput VOLUMESET;
        private StringOutput COMMSTX;
        private DigitalOutput MAINPOWERISON;
        private DigitalOutput MAINPOWERISOFF;
        private DigitalOutput MUTEISON;
        private DigitalOutput MUTEISOFF;
        private DigitalOutput HEADPHONEISON;
        private DigitalOutput HEADPHONEISOFF;
        private AnalogOutput CURRENTSOURCE;
        private AnalogOutput CURRENTVOLUME;
        private AnalogOutput CURRENTBASS;
        /// <summary>
        /// Both parameters are read at the moment they are used: StartPoll reads POLLINTERVAL each
        /// time it arms the wait, and SendQueue reads TXMESSAGESPACING before each gap.
        /// </summary>
        private UShortParameter POLLINTERVAL;
        private UShortParameter TXMESSAGESPACING;
        private ushort reservedFlag1 = 0;
        /// <summary>
        /// Set to 1 while SendQueue is draining txQueue. SendCommand and the poll callback read it
        /// right after their own SendQueue call to learn whether that call did the draining, and
        /// only then restart the poll.
        /// </summary>
        private ushort sendingBusy = 0;
        private ushort reservedFlag2 = 0;
        /// <summary>
        /// Holds outgoing commands, each ending in a carriage return, until they are written to
        /// COMMSTX. LogosSplusInitialize creates it with room for 1000 characters.
        /// </summary>
        private CrestronString txQueue;
        /// <summary>
        /// Delegate for WAITPOLLINTERVAL_CallbackFn. It is built once in LogosSplusInitialize and
        /// passed to every CreateWait in StartPoll.
        /// </summary>
        WaitFunction WAITPOLLINTERVAL_Callback;
        private SplusNVRAM _SplusNVRAM;
        
        
        
        /// <summary>
        /// Stores the chunk width that PrintMessage uses to split long messages into lines.
        /// </summary>
        private void SetLevel( SplusExecutionContext __context__, ref ControlData data, ushort level )
            { 
            __context__.SourceCodeLine = 4;
            data.Level = level; 
            
            }
            
        /// <summary>
        /// Sets the defaults for a ControlData: Id 1 turns printing on in PrintMessage, Channel 1
        /// adds the time prefix, and Level 128 prints messages 128 characters per line.
        /// </summary>
        private void InitControlData( SplusExecutionContext __context__, ref ControlData data )
            { 
            __context__.SourceCodeLine = 4;
            data.Id = 1;
            __context__.SourceCodeLine = 4;
            data.Channel = 1; 
            __context__.SourceCodeLine = 4;
            data.Level = (ushort) ( 128 ); 
            
            }
            
        /// <summary>
        /// With Id at 0, PrintMessage, and therefore PrintHex, prints nothing for this data.
        /// </summary>
        private void ClearId( SplusExecutionContext __context__, ref ControlData data )
            { 
            __context__.SourceCodeLine = 4;
            data.Id = 0; 
            
            }
            
        /// <summary>
        /// With Channel at 0, PrintMessage prints the key header without the time prefix.
        /// </summary>
        private void ClearChannel( SplusExecutionContext __context__, ref ControlData data )
            { 
            __context__.SourceCodeLine = 4;
            data.Channel = 0; 
            
            }
            
        /// <summary>
        /// Splits a space-separated list into at most four words and stores them as Name, Label,
        /// Description and Tag; a missing word leaves its field empty. Example: "ERROR WARNING"
        /// gives Name "ERROR", Label "WARNING", and empty Description and Tag.
        /// </summary>
        private void ParseNames( SplusExecutionContext __context__, ref ControlData data , CrestronString names )
            { 
             
            // Five slots are created, but the loop below stops after four words, and only the
            // first four are ever read.
            CrestronString [] words = new CrestronString[ 5 ];
            for( uint i = 0; i < 5; i++ )
                words [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            CrestronString remaining = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            CrestronString word = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            
            ushort count = 0;
            
            
            __context__.SourceCodeLine = 4;
            count = (ushort) ( 0 ) ;
            __context__.SourceCodeLine = 4;
            // Every slot starts as a single space, so the trim at the end turns any unfilled slot
            // into an empty string.
            Functions.SetArray ( words , " " ) ; 
            __context__.SourceCodeLine = 4;
            // The appended space means every word, including the last, is cut off by Remove
            // together with its space, so each stored word ends in exactly one space.
            remaining  .UpdateValue ( names + " "  ) ; 
            __context__.SourceCodeLine = 4;
            // The loop stops when the text is used up or four words are stored; any later words
            // are ignored.
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt ( Functions.Length( remaining ) > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( count < 4 ) ) ) )) ) 
                {
                __context__.SourceCodeLine = 4;
                if ( Functions.TestForTrue  ( ( Functions.Find( " " , remaining ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 4;
                    // Remove returns the text up to and including the first space and takes it off
                    // remaining. Two spaces in a row yield a word of just " ", which still fills a
                    // slot and is trimmed to an empty field.
                    word  .UpdateValue ( Functions.Remove ( " " , remaining )  ) ; 
                    } 
                
                else 
                    { 
                    // Takes whatever is left as the final word when no space remains in remaining.
                    __context__.SourceCodeLine = 4;
                    word  .UpdateValue ( remaining  ) ; 
                    __context__.SourceCodeLine = 4;
                    remaining  .UpdateValue ( ""  ) ; 
                    } 
                
                __context__.SourceCodeLine = 5;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( word ) > 0 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 5;
                    words [ count] .UpdateValue ( word  ) ; 
                    __context__.SourceCodeLine = 5;
                    count = (ushort) ( (count + 1) ) ; 
                    }
                
                __context__.SourceCodeLine = 4;
                } 
            
            __context__.SourceCodeLine = 5;
            // Left with the length minus one drops the trailing space each word carries. An
            // unfilled slot holding " " becomes "".
            data . Name  .UpdateValue ( Functions.Left ( words[ 0 ] , (Functions.Length( words[ 0 ] ) - 1) )  ) ; 
            __context__.SourceCodeLine = 5;
            data . Label  .UpdateValue ( Functions.Left ( words[ 1 ] , (Functions.Length( words[ 1 ] ) - 1) )  ) ; 
            __context__.SourceCodeLine = 5;
            data . Description  .UpdateValue ( Functions.Left ( words[ 2 ] , (Functions.Length( words[ 2 ] ) - 1) )  ) ; 
            __context__.SourceCodeLine = 5;
            data . Tag  .UpdateValue ( Functions.Left ( words[ 3 ] , (Functions.Length( words[ 3 ] ) - 1) )  ) ; 
            
            }
            
        /// <summary>
        /// Replaces all four name fields of data from the space-separated list in names;
        /// ApplyDefaultNames sets its filter sets through here.
        /// </summary>
        private void SetNames( SplusExecutionContext __context__, ref ControlData data , CrestronString names )
            { 
            __context__.SourceCodeLine = 5;
            ParseNames (  __context__ , ref data, names) ;
            
            }
            
        /// <summary>
        /// Moves data to the next filter set according to which fields are filled, cycling from two
        /// names to three, three to four, four to just "ERROR", and back to two. Trace: empty Label
        /// gives "ERROR WARNING"; empty Description then gives "ERROR WARNING INFO"; empty Tag
        /// gives all four; a Tag of "DEBUG" gives "ERROR" alone, which empties Label again. A Tag
        /// holding anything else resets to all four. Because PrintMessage matches keys against
        /// these fields, each step changes which keys print.
        /// </summary>
        private void ApplyDefaultNames( SplusExecutionContext __context__, ref ControlData data )
            { 
            __context__.SourceCodeLine = 5;
            // The checks run in the order Label, Description, Tag, so the first empty field
            // decides, and each return skips the later checks.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  "" == data.Label ))  ) ) 
                {
                __context__.SourceCodeLine = 5;
                SetNames (  __context__ , ref data, "ERROR WARNING" ) ;
                __context__.SourceCodeLine = 5;
                return ; }
            
            else 
                { 
                __context__.SourceCodeLine = 5;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  "" == data.Description ))  ) ) 
                    {
                    __context__.SourceCodeLine = 5;
                    SetNames (  __context__ , ref data, "ERROR WARNING INFO" ) ;
                    __context__.SourceCodeLine = 5;
                    return ; }
                
                else 
                    { 
                    __context__.SourceCodeLine = 5;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  "" == data.Tag ))  ) ) 
                        {
                        __context__.SourceCodeLine = 5;
                        SetNames (  __context__ , ref data, "ERROR WARNING INFO DEBUG" ) ;
                        __context__.SourceCodeLine = 5;
                        return ; }
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 5;
                        // This check is reached only when Label, Description and Tag are all
                        // non-empty.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  "DEBUG" == data.Tag ))  ) ) 
                            {
                            __context__.SourceCodeLine = 5;
                            SetNames (  __context__ , ref data, "ERROR" ) ;
                            __context__.SourceCodeLine = 5;
                            return ; }
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 5;
                            SetNames (  __context__ , ref data, "ERROR WARNING INFO DEBUG" ) ;
                            } 
                        
                        } 
                    
                    } 
                
                } 
            
            }
            
        /// <summary>
        /// Prints message to the console when data.Id is non-zero and the key filter below matches.
        /// The header is the optional time stamp followed by the key in parentheses. The body is
        /// split into pieces of data.Level characters; each piece except the last is followed by "
        /// ..." and a line break. Example: with Level 128, a 300-character message prints lines of
        /// 128, 128 and then 44 characters.
        /// </summary>
        private void PrintMessage( SplusExecutionContext __context__, ControlData data , CrestronString key , CrestronString message )
            { 
            ushort chunkLength = 0;  
            
            CrestronString chunk;
            chunk  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2000, this );
            
            CrestronString timeStamp;
            timeStamp  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            CrestronString remaining;
            // Chunks are cut from this local string, so message itself is not shortened by the
            // loop below.
            remaining  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 65534, this );
            
            
            __context__.SourceCodeLine = 6;
            remaining  .UpdateValue ( message  ) ; 
            __context__.SourceCodeLine = 6;
            if ( Functions.TestForTrue  ( ( data . Id)  ) ) 
                { 
                __context__.SourceCodeLine = 6;
                // A key of "*" or a data.Name of "*" matches every message; otherwise the key must
                // equal one of Name, Label, Description or Tag exactly.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( key ==  "*" ) ) || Functions.TestForTrue( Functions.BoolToInt( data . Name ==  "*" ) ) ) ) || Functions.TestForTrue( Functions.BoolToInt( key == data . Name ) ) ) ) || Functions.TestForTrue( Functions.BoolToInt( key == data . Label ) ) ) ) || Functions.TestForTrue( Functions.BoolToInt( key == data . Description ) ) ) ) || Functions.TestForTrue( Functions.BoolToInt( key == data . Tag ) ) ) )) ) 
                    { 
                    __context__.SourceCodeLine = 6;
                    if ( Functions.TestForTrue  ( ( data . Channel)  ) ) 
                        { 
                        __context__.SourceCodeLine = 6;
                        // The time stamp and two spaces come before the key only when data.Channel
                        // is non-zero.
                        timeStamp  .UpdateValue ( Functions.Time ( )  + "  "  ) ; 
                        }
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 6;
                        timeStamp  .UpdateValue ( ""  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 6;
                    // The header is printed without a line break, so the first chunk follows it on
                    // the same line.
                    Print( "{0}({1})  ", timeStamp , key) ; 
                    __context__.SourceCodeLine = 6;
                    while ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( remaining ) > 0 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 6;
                        // The comparison is strictly greater, so a remainder of exactly Level
                        // characters goes to the else branch and is printed whole as the last
                        // line.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( remaining ) > data . Level))  ) ) 
                            {
                            __context__.SourceCodeLine = 6;
                            chunkLength = (ushort) ( data . Level ) ; 
                            __context__.SourceCodeLine = 6;
                            // Remove with a count takes that many characters off the front of
                            // remaining, so the loop ends once the rest fits on one line.
                            chunk  .UpdateValue ( Functions.Remove ( (int)( chunkLength ), remaining )  ) ; 
                            __context__.SourceCodeLine = 6;
                            Print( "{0}   ...\r\n", chunk) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 6;
                            Print( "{0}\r\n", remaining) ; 
                            __context__.SourceCodeLine = 6;
                            // Returning here ends the method after the final piece is printed.
                            return ; 
                            }
                        
                        __context__.SourceCodeLine = 6;
                        } 
                    
                    }
                
                }
            
            
            }
            
        /// <summary>
        /// Formats bytes as lowercase two-digit hex after prefix, with one space before each byte,
        /// and hands the line to PrintMessage under the same key filter. Example: prefix "RX:" and
        /// the bytes 0x0D and 0x41 give "RX: 0d 41".
        /// </summary>
        private void PrintHex( SplusExecutionContext __context__, ControlData data , CrestronString key , CrestronString prefix , CrestronString bytes )
            { 
            CrestronString line;
            line  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2000, this );
            
            ushort index = 0;  
            
            
            
            __context__.SourceCodeLine = 6;
            line  .UpdateValue ( prefix  ) ; 
            __context__.SourceCodeLine = 7;
            // Each byte adds three characters, so at most (2000 - prefix length) / 3 bytes fit in
            // the 2000-character line. Example: a 20-character prefix allows 660 bytes; input of
            // 660 or more is cut to 659, giving a line of at most 20 + 659 × 3 = 1997 characters.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( bytes ) >= ((2000 - Functions.Length( prefix )) / 3)))  ) ) 
                {
                __context__.SourceCodeLine = 7;
                bytes  .UpdateValue ( Functions.Left ( bytes , ((2000 - Functions.Length( prefix )) / 3) - 1 )  ) ; 
                }
            
            __context__.SourceCodeLine = 7;
            ushort lastIndex = (ushort) ( Functions.Length( bytes ) ) ;
            // Byte uses 1-based positions, so the loop runs from 1 to the length. With empty bytes
            // the loop does not run, and only the prefix is printed.
            for ( index = 1; index <= lastIndex; index++ ) 
                {
                __context__.SourceCodeLine = 7;
                // MakeString rebuilds line from its own previous value plus the next byte, so
                // bytes are appended in order.
                MakeString ( line , "{0} {1:x2}", line , Byte( bytes , (int)( index ) ) ) ; 
                __context__.SourceCodeLine = 7;
                }
            
            __context__.SourceCodeLine = 7;
            PrintMessage (  __context__ , data, key, line) ; 
            
            }
            
        /// <summary>
        /// Appends command, value and a carriage return to txQueue without sending anything;
        /// SendQueue later sends the result as one message. Example: "vol" and "+" add "vol+\r".
        /// </summary>
        private void QueueCommand( SplusExecutionContext __context__, CrestronString command , CrestronString value )
            { 
            __context__.SourceCodeLine = 12;
            MakeString ( txQueue , "{0}{1}{2}{3}", txQueue , command , value , "\r") ; 
            
            }
            
        /// <summary>
        /// Sends txQueue on COMMSTX one carriage-return-terminated command at a time, waiting
        /// TXMESSAGESPACING after each, until no complete command is left. The sendingBusy flag
        /// makes a second caller return at once while a drain is running. If that second caller
        /// arrives during the Delay, the command it queued is still sent by the running loop,
        /// because the loop checks txQueue again on every pass.
        /// </summary>
        private void SendQueue( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 12;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( sendingBusy == 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 12;
                sendingBusy = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 12;
                while ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Find( "\r" , txQueue ) > 0 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 12;
                    // Remove hands back the command including its carriage return, so the device
                    // receives, for example, "power1\r".
                    COMMSTX  .UpdateValue ( Functions.Remove ( "\r" , txQueue )  ) ; 
                    __context__.SourceCodeLine = 12;
                    // The gap also follows the last command, so draining n commands takes n times
                    // the spacing.
                    Functions.Delay (  (int) ( TXMESSAGESPACING.Value ) ) ; 
                    __context__.SourceCodeLine = 12;
                    } 
                
                __context__.SourceCodeLine = 12;
                // Resetting the flag here lets the next SendQueue call drain. SendCommand and the
                // poll callback read the flag right after their own call.
                sendingBusy = (ushort) ( 0 ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Arms the named wait "WAITPOLLINTERVAL" to run WAITPOLLINTERVAL_CallbackFn after
        /// POLLINTERVAL. A POLLINTERVAL of 0 turns polling off, since this is the only place in the
        /// class that creates the wait.
        /// </summary>
        private void StartPoll( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 12;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( POLLINTERVAL.Value == 0 ))  ) ) 
                {
                __context__.SourceCodeLine = 12;
                return ; }
            
            __context__.SourceCodeLine = 12;
            CreateWait ( "WAITPOLLINTERVAL" , POLLINTERVAL.Value , WAITPOLLINTERVAL_Callback ) ; 
            
            }
            
        /// <summary>
        /// Runs one poll cycle: queues the six status queries, each sent as its word plus "?" (for
        /// example "power?\r"), drains them, and re-arms the wait. Polling therefore repeats every
        /// POLLINTERVAL plus the time spent sending. Any replies are handled by
        /// COMMSRX_OnChange_12.
        /// </summary>
        public void WAITPOLLINTERVAL_CallbackFn( object stateInfo )
            {
            try
                {
                Wait __LocalWait__ = (Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
                __LocalWait__.RemoveFromList();
                
                
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "power", "?") ; 
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "volume", "?") ; 
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "mute", "?") ; 
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "bass", "?") ; 
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "input", "?") ; 
                __context__.SourceCodeLine = 12;
                QueueCommand (  __context__ , "phones", "?") ; 
                __context__.SourceCodeLine = 12;
                SendQueue (  __context__  ) ; 
                __context__.SourceCodeLine = 12;
                // If another caller was already draining, this cycle does not re-arm the wait.
                // That caller re-arms it after its own SendQueue call returns, because it finds
                // sendingBusy back at 0.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( sendingBusy == 0 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 12;
                    StartPoll (  __context__  ) ; 
                    }
                
                
                }
                
                catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Cancels the pending poll wait so it cannot fire while a command is being sent;
        /// SendCommand arms it again afterwards.
        /// </summary>
        private void StopPoll( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 12;
            CancelWait ( "WAITPOLLINTERVAL" ) ; 
            
            }
            
        /// <summary>
        /// Every input handler sends through this path: stop the poll, queue one command, drain the
        /// queue, and re-arm the poll only if this call did the draining. Example: command "setvol"
        /// with value "45" sends "setvol45\r".
        /// </summary>
        private void SendCommand( SplusExecutionContext __context__, CrestronString command , CrestronString value )
            { 
            __context__.SourceCodeLine = 13;
            StopPoll (  __context__  ) ; 
            __context__.SourceCodeLine = 13;
            QueueCommand (  __context__ , command, value) ; 
            __context__.SourceCodeLine = 13;
            SendQueue (  __context__  ) ; 
            __context__.SourceCodeLine = 13;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( sendingBusy == 0 ))  ) ) 
                {
                __context__.SourceCodeLine = 13;
                StartPoll (  __context__  ) ; 
                }
            
            
            }
            
        /// <summary>
        /// Returns the text between the first startText and the first endText in source, or an
        /// empty string if either is missing. Example: for "vol35\r" with "vol" and "\r", startPos
        /// is 1 and endPos is 6. Mid then starts at 1 + 3 = 4 and takes 6 - 1 - 3 = 2 characters,
        /// giving "35".
        /// </summary>
        private CrestronString GetBetween( SplusExecutionContext __context__, CrestronString source, CrestronString startText , CrestronString endText )
            { 
            ushort startPos = 0;
            ushort endPos = 0;  
            
            CrestronString result;
            result  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1000, this );
            
            
            __context__.SourceCodeLine = 13;
            startPos = (ushort) ( Functions.Find( startText , source ) ) ; 
            __context__.SourceCodeLine = 13;
            endPos = (ushort) ( Functions.Find( endText , source ) ) ; 
            __context__.SourceCodeLine = 13;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( startPos == 0 ) ) || Functions.TestForTrue( Functions.BoolToInt( endPos == 0 ) ) ) )) ) 
                { 
                __context__.SourceCodeLine = 13;
                result  .UpdateValue ( ""  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 13;
                // Both positions are 1-based results of Find, and endText is searched for from the
                // start of source, not from after startText.
                result  .UpdateValue ( Functions.Mid ( source , (int)( (startPos + Functions.Length( startText )) ) , (int)( ((endPos - startPos) - Functions.Length( startText )) ) )  ) ; 
                } 
            
            __context__.SourceCodeLine = 13;
            return ( result ) ; 
            
            }
            
        /// <summary>
        /// Returns 1 when the first Length(prefix) characters of text equal prefix, and 0
        /// otherwise.
        /// </summary>
        private ushort StartsWith( SplusExecutionContext __context__, CrestronString text , CrestronString prefix )
            { 
            __context__.SourceCodeLine = 13;
            return (ushort)( Functions.BoolToInt( Functions.Left ( text , (int)( Functions.Length( prefix ) ) ) == prefix ) ) ; 
            
            }
            
        /// <summary>
        /// Handles one reply line, which still ends in its carriage return, by its leading word.
        /// Only the first matching word is used, and a reply that starts with none of them is
        /// dropped. The number after the word is read with Atoi; for example, "mute1\r" sets
        /// MUTEISON to 1 and MUTEISOFF to 0.
        /// </summary>
        private void ParseResponse( SplusExecutionContext __context__, CrestronString response )
            { 
            __context__.SourceCodeLine = 13;
            if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "power" ))  ) ) 
                { 
                __context__.SourceCodeLine = 13;
                // MAINPOWERISOFF is set from Not of the parsed value, so a reply of "power0" gives
                // ON 0 and OFF 1.
                MAINPOWERISON  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "power", "\r" ) ) ) ; 
                __context__.SourceCodeLine = 13;
                MAINPOWERISOFF  .Value = (ushort) ( Functions.Not( MAINPOWERISON  .Value ) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 13;
                if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "mute" ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 14;
                    MUTEISON  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "mute", "\r" ) ) ) ; 
                    __context__.SourceCodeLine = 14;
                    MUTEISOFF  .Value = (ushort) ( Functions.Not( MUTEISON  .Value ) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 14;
                    if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "phones" ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 14;
                        HEADPHONEISON  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "phones", "\r" ) ) ) ; 
                        __context__.SourceCodeLine = 14;
                        HEADPHONEISOFF  .Value = (ushort) ( Functions.Not( HEADPHONEISON  .Value ) ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 14;
                        if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "input" ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 14;
                            CURRENTSOURCE  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "input", "\r" ) ) ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 14;
                            // The prefix is "vol", so a reply beginning with "volume" also lands
                            // here, and GetBetween cuts off only those three letters.
                            if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "vol" ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 14;
                                CURRENTVOLUME  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "vol", "\r" ) ) ) ; 
                                } 
                            
                            else 
                                { 
                                __context__.SourceCodeLine = 14;
                                if ( Functions.TestForTrue  ( ( StartsWith( __context__ , response, "bass" ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 14;
                                    CURRENTBASS  .Value = (ushort) ( Functions.Atoi( GetBetween( __context__ , response, "bass", "\r" ) ) ) ; 
                                    } 
                                
                                } 
                            
                            } 
                        
                        } 
                    
                    } 
                
                } 
            
            
            }
            
        /// <summary>
        /// Zeroes the mute, headphone and volume feedback; these stay at 0 until a poll reply sets
        /// them again. The power, source and bass outputs keep their last values.
        /// </summary>
        private void ClearStatus( SplusExecutionContext __context__ )
            { 
            __context__.SourceCodeLine = 14;
            MUTEISOFF  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 14;
            MUTEISON  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 14;
            HEADPHONEISOFF  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 14;
            HEADPHONEISON  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 14;
            CURRENTVOLUME  .Value = (ushort) ( 0 ) ; 
            
            }
            
        /// <summary>
        /// Sends "power1" through SendCommand, then clears the mute, headphone and volume feedback.
        /// </summary>
        object MAINPOWERON_OnPush_0 ( object __EventInfo__ )
        
            { 
            SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
            __context__.SourceCodeLine = 14;
            SendCommand (  __context__ , "power", "1") ; 
            __context__.SourceCodeLine = 14;
            ClearStatus (  __context__  ) ; 
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __args__ );}
            return this;
            
        }
        
    /// <summary>
    /// Works the same way as power on, but sends "power0".
    /// </summary>
    object MAINPOWEROFF_OnPush_1 ( object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
         try
         {
        SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "power", "0") ; 
        __context__.SourceCodeLine = 15;
        ClearStatus (  __context__  ) ; 
        
        
    
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __args__ );}
            return this;
            
    }
    
/// <summary>
/// If the mute feedback is on, sends "mute0" first as its own command and then "vol+". The mute
/// check uses the last reported MUTEISON, not a fresh query.
/// </summary>
object VOLUMEUP_OnPush_2 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    if ( Functions.TestForTrue  ( ( MUTEISON  .Value)  ) ) 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "mute", "0") ; 
        }
    
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "vol", "+") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Works the same way as the volume-up handler, but sends "vol-".
/// </summary>
object VOLUMEDOWN_OnPush_3 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    if ( Functions.TestForTrue  ( ( MUTEISON  .Value)  ) ) 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "mute", "0") ; 
        }
    
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "vol", "-") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "bass1" when the reported bass is 0 and "bass+" otherwise; the choice uses CURRENTBASS as
/// last parsed from a reply.
/// </summary>
object BASSUP_OnPush_4 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTBASS  .Value == 0 ))  ) ) 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "bass", "1") ; 
        }
    
    else 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "bass", "+") ; 
        }
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "bass-" when the reported bass is above 1. At 1 or 0 it sends "bass0" instead, so a step
/// down from 1 sets 0 directly.
/// </summary>
object BASSDOWN_OnPush_5 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CURRENTBASS  .Value > 1))  ) ) 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "bass", "-") ; 
        }
    
    else 
        {
        __context__.SourceCodeLine = 15;
        SendCommand (  __context__ , "bass", "0") ; 
        }
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "mute1"; MUTEISON changes only when a mute reply is parsed.
/// </summary>
object MUTEON_OnPush_6 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "mute", "1") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "mute0"; the mute outputs follow only from a parsed reply.
/// </summary>
object MUTEOFF_OnPush_7 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "mute", "0") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "phones1"; the headphone outputs follow only from a parsed reply.
/// </summary>
object HEADPHONEON_OnPush_8 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "phones", "1") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "phones0"; the headphone outputs follow only from a parsed reply.
/// </summary>
object HEADPHONEOFF_OnPush_9 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 15;
    SendCommand (  __context__ , "phones", "0") ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Maps SOURCESET to an input name: 0 to 2 become "D0" to "D2", 3 becomes "A3", and values above 3
/// send nothing. Example: a SOURCESET of 2 sends "inputD2\r".
/// </summary>
object SOURCESET_OnChange_10 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    
    CrestronString inputName;
    inputName  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
    
    
    
    __context__.SourceCodeLine = 15;
    // For values above 3 the handler returns before anything is queued and before the poll is
    // stopped.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SOURCESET  .UshortValue > 3))  ) ) 
        {
        __context__.SourceCodeLine = 15;
        return this; }
    
    __context__.SourceCodeLine = 15;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SOURCESET  .UshortValue < 3))  ) ) 
        {
        __context__.SourceCodeLine = 16;
        MakeString ( inputName , "D{0:d}", (short)SOURCESET  .UshortValue) ; 
        }
    
    else 
        {
        __context__.SourceCodeLine = 16;
        MakeString ( inputName , "A{0:d}", (short)SOURCESET  .UshortValue) ; 
        }
    
    __context__.SourceCodeLine = 16;
    SendCommand (  __context__ , "input", inputName) ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Sends "setvol" followed by the analog value in decimal; for example, 45 gives "setvol45\r". The
/// value is passed through unchanged.
/// </summary>
object VOLUMESET_OnChange_11 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 16;
    SendCommand (  __context__ , "setvol", Functions.ItoA ( (int)( VOLUMESET  .UshortValue ) )) ; 
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Splits the received buffer at carriage returns and parses each complete line; a trailing partial
/// line stays in COMMSRX until the next change. If 1000 or more characters have built up, the whole
/// buffer is discarded without being parsed.
/// </summary>
object COMMSRX_OnChange_12 ( object __EventInfo__ )

    { 
    SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
     try
     {
    SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
    __context__.SourceCodeLine = 16;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.Length( COMMSRX ) < 1000))  ) ) 
        {
        __context__.SourceCodeLine = 16;
        while ( Functions.TestForTrue  ( ( Functions.Find( "\r" , COMMSRX ))  ) ) 
            {
            __context__.SourceCodeLine = 16;
            // Remove takes the line, including its carriage return, off the front of COMMSRX, so
            // the loop ends once no carriage return is left.
            ParseResponse (  __context__ , Functions.Remove ( "\r" , COMMSRX )  ) ; 
            __context__.SourceCodeLine = 16;
            } 
        
        } 
    
    else 
        {
        __context__.SourceCodeLine = 16;
        Functions.ClearBuffer ( COMMSRX ) ; 
        }
    
    
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ );}
        return this;
        
}

/// <summary>
/// Clears the flags and starts the first poll wait. With POLLINTERVAL at 0 no poll ever runs, and
/// commands are sent only in response to inputs.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 16;
        reservedFlag1 = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 16;
        sendingBusy = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 16;
        reservedFlag2 = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 16;
        StartPoll (  __context__  ) ; 
        
        
        }
        
        catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
/// <summary>
/// Creates every signal and registers it in the list for its kind under its index constant, then
/// builds the poll delegate. It hooks the handlers: digital inputs on push, analog inputs on
/// change, and COMMSRX on serial change.
/// </summary>
public override void LogosSplusInitialize()
{
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    txQueue = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1000, this );
    MAINPOWERON = new DigitalInput( MAINPOWERON__DigitalInput__, this );
    m_DigitalInputList.Add( MAINPOWERON__DigitalInput__, MAINPOWERON );
    
    MAINPOWEROFF = new DigitalInput( MAINPOWEROFF__DigitalInput__, this );
    m_DigitalInputList.Add( MAINPOWEROFF__DigitalInput__, MAINPOWEROFF );
    
    VOLUMEUP = new DigitalInput( VOLUMEUP__DigitalInput__, this );
    m_DigitalInputList.Add( VOLUMEUP__DigitalInput__, VOLUMEUP );
    
    VOLUMEDOWN = new DigitalInput( VOLUMEDOWN__DigitalInput__, this );
    m_DigitalInputList.Add( VOLUMEDOWN__DigitalInput__, VOLUMEDOWN );
    
    MUTEON = new DigitalInput( MUTEON__DigitalInput__, this );
    m_DigitalInputList.Add( MUTEON__DigitalInput__, MUTEON );
    
    MUTEOFF = new DigitalInput( MUTEOFF__DigitalInput__, this );
    m_DigitalInputList.Add( MUTEOFF__DigitalInput__, MUTEOFF );
    
    BASSUP = new DigitalInput( BASSUP__DigitalInput__, this );
    m_DigitalInputList.Add( BASSUP__DigitalInput__, BASSUP );
    
    BASSDOWN = new DigitalInput( BASSDOWN__DigitalInput__, this );
    m_DigitalInputList.Add( BASSDOWN__DigitalInput__, BASSDOWN );
    
    HEADPHONEON = new DigitalInput( HEADPHONEON__DigitalInput__, this );
    m_DigitalInputList.Add( HEADPHONEON__DigitalInput__, HEADPHONEON );
    
    HEADPHONEOFF = new DigitalInput( HEADPHONEOFF__DigitalInput__, this );
    m_DigitalInputList.Add( HEADPHONEOFF__DigitalInput__, HEADPHONEOFF );
    
    MAINPOWERISON = new DigitalOutput( MAINPOWERISON__DigitalOutput__, this );
    m_DigitalOutputList.Add( MAINPOWERISON__DigitalOutput__, MAINPOWERISON );
    
    MAINPOWERISOFF = new DigitalOutput( MAINPOWERISOFF__DigitalOutput__, this );
    m_DigitalOutputList.Add( MAINPOWERISOFF__DigitalOutput__, MAINPOWERISOFF );
    
    MUTEISON = new DigitalOutput( MUTEISON__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTEISON__DigitalOutput__, MUTEISON );
    
    MUTEISOFF = new DigitalOutput( MUTEISOFF__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTEISOFF__DigitalOutput__, MUTEISOFF );
    
    HEADPHONEISON = new DigitalOutput( HEADPHONEISON__DigitalOutput__, this );
    m_DigitalOutputList.Add( HEADPHONEISON__DigitalOutput__, HEADPHONEISON );
    
    HEADPHONEISOFF = new DigitalOutput( HEADPHONEISOFF__DigitalOutput__, this );
    m_DigitalOutputList.Add( HEADPHONEISOFF__DigitalOutput__, HEADPHONEISOFF );
    
    SOURCESET = new AnalogInput( SOURCESET__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SOURCESET__AnalogSerialInput__, SOURCESET );
    
    VOLUMESET = new AnalogInput( VOLUMESET__AnalogSerialInput__, this );
    m_AnalogInputList.Add( VOLUMESET__AnalogSerialInput__, VOLUMESET );
    
    CURRENTSOURCE = new AnalogOutput( CURRENTSOURCE__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CURRENTSOURCE__AnalogSerialOutput__, CURRENTSOURCE );
    
    CURRENTVOLUME = new AnalogOutput( CURRENTVOLUME__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CURRENTVOLUME__AnalogSerialOutput__, CURRENTVOLUME );
    
    CURRENTBASS = new AnalogOutput( CURRENTBASS__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CURRENTBASS__AnalogSerialOutput__, CURRENTBASS );
    
    COMMSTX = new StringOutput( COMMSTX__AnalogSerialOutput__, this );
    m_StringOutputList.Add( COMMSTX__AnalogSerialOutput__, COMMSTX );
    
    // COMMSRX holds up to 2000 characters; COMMSRX_OnChange_12 clears it once 1000 or more are
    // waiting.
    COMMSRX = new BufferInput( COMMSRX__AnalogSerialInput__, 2000, this );
    m_StringInputList.Add( COMMSRX__AnalogSerialInput__, COMMSRX );
    
    POLLINTERVAL = new UShortParameter( POLLINTERVAL__Parameter__, this );
    m_ParameterList.Add( POLLINTERVAL__Parameter__, POLLINTERVAL );
    
    TXMESSAGESPACING = new UShortParameter( TXMESSAGESPACING__Parameter__, this );
    m_ParameterList.Add( TXMESSAGESPACING__Parameter__, TXMESSAGESPACING );
    
    
    // Built once, so StartPoll passes the same delegate every time it creates the wait.
    WAITPOLLINTERVAL_Callback = new WaitFunction( WAITPOLLINTERVAL_CallbackFn );
    
    MAINPOWERON.OnDigitalPush.Add( new InputChangeHandlerWrapper( MAINPOWERON_OnPush_0, false ) );
    MAINPOWEROFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( MAINPOWEROFF_OnPush_1, false ) );
    VOLUMEUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( VOLUMEUP_OnPush_2, false ) );
    VOLUMEDOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( VOLUMEDOWN_OnPush_3, false ) );
    BASSUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( BASSUP_OnPush_4, false ) );
    BASSDOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( BASSDOWN_OnPush_5, false ) );
    MUTEON.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEON_OnPush_6, false ) );
    MUTEOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEOFF_OnPush_7, false ) );
    HEADPHONEON.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEADPHONEON_OnPush_8, false ) );
    HEADPHONEOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEADPHONEOFF_OnPush_9, false ) );
    SOURCESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( SOURCESET_OnChange_10, false ) );
    VOLUMESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOLUMESET_OnChange_11, false ) );
    COMMSRX.OnSerialChange.Add( new InputChangeHandlerWrapper( COMMSRX_OnChange_12, true ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    // The SplusNVRAM structure has no fields of its own, so this module keeps nothing there.
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference id and string encoding to SplusObject; all other setup
/// happens in LogosSplusInitialize.
/// </summary>
public UserModuleClass_AUDIOCONTROL_SELTAZO__V1_03 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


 /// <summary>
 /// Wraps CEvent so that Reset, Set and Wait return 1 for true and 0 for false instead of a bool.
 /// </summary>
 public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
     public void Close() { base.Close(); }
     
     public int Reset() { return base.Reset() ? 1 : 0; }
     
     public int Set() { return base.Set() ? 1 : 0; }
     
     public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
     
} 

/// <summary>
/// Wraps CMutex in the same way, so WaitForMutex returns 1 or 0.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
     public void Close() { base.Close(); }
     
     public void ReleaseMutex() { base.ReleaseMutex(); }
     
     public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
     
} 

/// <summary>
/// Returns 1 when obj is null and 0 otherwise.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }


/// <summary>
/// An NVRAM structure with no members, created and assigned in LogosSplusInitialize.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

}
}
