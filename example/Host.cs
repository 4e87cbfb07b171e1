using System;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_AUDIOCONTROL_SELTAZO__V1_03;

namespace Example
{
    /// <summary>
    /// Does the host's part for one module: creates it, sets its parameters, starts it, and drives
    /// and reads its signals by the module's own field names.
    /// </summary>
    public class Host
    {
        private static readonly string[] FeedbackNames =
        {
            "MAINPOWERISON", "MAINPOWERISOFF", "MUTEISON", "MUTEISOFF", "HEADPHONEISON", "HEADPHONEISOFF",
            "CURRENTSOURCE", "CURRENTVOLUME", "CURRENTBASS"
        };

        private readonly UserModuleClass_AUDIOCONTROL_SELTAZO__V1_03 module =
            new UserModuleClass_AUDIOCONTROL_SELTAZO__V1_03( "AUDIOCONTROL", "1", CrestronStringEncoding.eEncodingASCII );

        /// <summary>
        /// Both parameters are in hundredths of a second; sent gets each COMMSTX text as it is sent.
        /// </summary>
        public Host( ushort pollInterval, ushort txMessageSpacing, Action<string> sent )
        {
            module.LogosSplusInitialize();
            ( (UShortParameter)Signal( "POLLINTERVAL" ) ).Value = pollInterval;
            ( (UShortParameter)Signal( "TXMESSAGESPACING" ) ).Value = txMessageSpacing;
            ( (StringOutput)Signal( "COMMSTX" ) ).Sent += sent;
            module.LogosSimplSharpInitialize();
            module.FunctionMain( null );
        }

        public object Signal( string name )
        {
            FieldInfo field = typeof( UserModuleClass_AUDIOCONTROL_SELTAZO__V1_03 ).GetField( name, BindingFlags.NonPublic | BindingFlags.Instance );
            return field?.GetValue( module );
        }

        /// <summary>
        /// NAME pushes a digital input, NAME VALUE sets an analog one, COMMSRX TEXT appends TEXT to
        /// the receive buffer with \r standing for a carriage return. Returns what was wrong with
        /// the line, or null.
        /// </summary>
        public string Drive( string line )
        {
            string[] parts = line.Split( ' ', 2 );
            string text = parts.Length > 1 ? parts[ 1 ] : "";
            object signal = Signal( parts[ 0 ] );
            if ( signal is DigitalInput digital )
            {
                digital.Value = 1;
                digital.Value = 0;
            }
            else if ( signal is AnalogInput analog )
            {
                if ( !ushort.TryParse( text, out ushort value ) )
                    return parts[ 0 ] + " takes a value from 0 to 65535";
                analog.UshortValue = value;
            }
            else if ( signal is BufferInput buffer )
                buffer.Append( text.Replace( "\\r", "\r" ) );
            else
                return "the module has no input named " + parts[ 0 ];
            return null;
        }

        public ushort Output( string name )
        {
            object signal = Signal( name );
            return signal is DigitalOutput digital ? digital.Value : ( (AnalogOutput)signal ).Value;
        }

        public string Feedback()
        {
            return string.Join( " ", Array.ConvertAll( FeedbackNames, name => name + "=" + Output( name ) ) );
        }
    }
}
