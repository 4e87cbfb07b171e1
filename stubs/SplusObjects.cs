// Stands in for the control processor's SIMPL+ runtime (Crestron.Logos.SplusObjects): the members
// that the user module in src/ calls, and the host side of its signals. It is not the processor's
// code; it is written from the module's calls alone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    /// <summary>
    /// A text of at most the length it was created with; a longer value is cut to it.
    /// </summary>
    public class CrestronString
    {
        private readonly int maxLength;
        private string text = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner )
        {
            this.maxLength = maxLength;
        }

        public void UpdateValue( CrestronString value )
        {
            string newText = value.ToString();
            text = newText.Length > maxLength ? newText.Substring( 0, maxLength ) : newText;
        }

        public override string ToString()
        {
            return text;
        }

        // A literal or a function's result passed where the module expects a CrestronString.
        public static implicit operator CrestronString( string value )
        {
            CrestronString result = new CrestronString( CrestronStringEncoding.eEncodingASCII, int.MaxValue, null );
            result.text = value;
            return result;
        }

        public static bool operator ==( CrestronString a, CrestronString b )
        {
            return string.Equals( a?.text, b?.text, StringComparison.Ordinal );
        }

        public static bool operator !=( CrestronString a, CrestronString b )
        {
            return !( a == b );
        }

        public override bool Equals( object obj )
        {
            return obj is CrestronString other && this == other;
        }

        public override int GetHashCode()
        {
            return text.GetHashCode();
        }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public delegate void WaitFunction( object stateInfo );

    /// <summary>
    /// The base class of a user module. Its events run one at a time under RuntimeLock: each takes
    /// it in SplusThreadStartCode or SplusFunctionMainStartCode and lets it go in
    /// ObjectFinallyHandler, and Functions.Delay lets it go while it waits.
    /// </summary>
    public abstract class SplusObject
    {
        internal static readonly object RuntimeLock = new object();

        internal readonly Dictionary<string, Wait> PendingWaits = new Dictionary<string, Wait>();

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, UShortParameter> m_ParameterList = new Dictionary<uint, UShortParameter>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding )
        {
        }

        // The host calls LogosSplusInitialize, sets the parameters, then LogosSimplSharpInitialize
        // and FunctionMain.
        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public abstract object FunctionMain( object obj );

        protected SplusExecutionContext SplusThreadStartCode( object eventInfo )
        {
            Monitor.Enter( RuntimeLock );
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return SplusThreadStartCode( null );
        }

        protected void ObjectCatchHandler( Exception e )
        {
            Console.WriteLine( e );
        }

        protected void ObjectFinallyHandler()
        {
            if ( Monitor.IsEntered( RuntimeLock ) )
                Monitor.Exit( RuntimeLock );
        }

        protected void ObjectFinallyHandler( SignalEventArgs args )
        {
            ObjectFinallyHandler();
        }

        /// <summary>
        /// Runs function once, hundredths of a second from now, unless a wait of that name is still
        /// pending, in which case nothing changes.
        /// </summary>
        protected void CreateWait( string name, int hundredths, WaitFunction function )
        {
            if ( PendingWaits.ContainsKey( name ) )
                return;
            Wait wait = new Wait( this, name );
            PendingWaits.Add( name, wait );
            wait.Start( hundredths, function );
        }

        protected void CancelWait( string name )
        {
            if ( PendingWaits.TryGetValue( name, out Wait wait ) )
                wait.RemoveFromList();
        }

        protected void Print( string format, params object[] args )
        {
            Console.Write( string.Format( CultureInfo.InvariantCulture, format, args ) );
        }

        protected void MakeString( CrestronString target, string format, params object[] args )
        {
            target.UpdateValue( string.Format( CultureInfo.InvariantCulture, format, args ) );
        }

        protected int Byte( CrestronString text, int position )
        {
            return text.ToString()[ position - 1 ];
        }
    }

    public class Wait
    {
        private readonly SplusObject owner;
        private readonly string name;
        private Timer timer;

        internal Wait( SplusObject owner, string name )
        {
            this.owner = owner;
            this.name = name;
        }

        internal void Start( int hundredths, WaitFunction function )
        {
            timer = new Timer( state => Fire( function ), null, hundredths * 10, Timeout.Infinite );
        }

        private void Fire( WaitFunction function )
        {
            lock ( SplusObject.RuntimeLock )
            {
                // A wait cancelled while its time was up but the lock was taken does not run.
                if ( owner.PendingWaits.TryGetValue( name, out Wait pending ) && pending == this )
                    function( this );
            }
        }

        /// <summary>
        /// Takes this wait off the pending list, so that its name can be created again.
        /// </summary>
        public void RemoveFromList()
        {
            timer.Dispose();
            owner.PendingWaits.Remove( name );
        }
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> handler;

        // Only the serial input's handler passes true; nothing here depends on it.
        public InputChangeHandlerWrapper( Func<object, object> handler, bool flag )
        {
            this.handler = handler;
        }

        internal static void RunAll( List<InputChangeHandlerWrapper> handlers )
        {
            foreach ( InputChangeHandlerWrapper wrapper in handlers )
                wrapper.handler( new SignalEventArgs() );
        }
    }

    public class DigitalInput
    {
        private ushort value;

        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput( uint index, SplusObject owner )
        {
        }

        /// <summary>
        /// Set by the host; raising it from 0 to 1 runs each push handler.
        /// </summary>
        public ushort Value
        {
            get { return value; }
            set
            {
                bool pushed = this.value == 0 && value != 0;
                this.value = value;
                if ( pushed )
                    InputChangeHandlerWrapper.RunAll( OnDigitalPush );
            }
        }
    }

    public class AnalogInput
    {
        private ushort value;

        public List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput( uint index, SplusObject owner )
        {
        }

        /// <summary>
        /// Set by the host; each set runs each change handler.
        /// </summary>
        public ushort UshortValue
        {
            get { return value; }
            set
            {
                this.value = value;
                InputChangeHandlerWrapper.RunAll( OnAnalogChange );
            }
        }
    }

    public class BufferInput : CrestronString
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput( uint index, int size, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, size, owner )
        {
        }

        /// <summary>
        /// Called by the host with text received on the line: it is appended, kept to the buffer's
        /// size, then each change handler runs.
        /// </summary>
        public void Append( string received )
        {
            lock ( SplusObject.RuntimeLock )
                UpdateValue( ToString() + received );
            InputChangeHandlerWrapper.RunAll( OnSerialChange );
        }
    }

    public class DigitalOutput
    {
        public DigitalOutput( uint index, SplusObject owner )
        {
        }

        public ushort Value { get; set; }
    }

    public class AnalogOutput
    {
        public AnalogOutput( uint index, SplusObject owner )
        {
        }

        public ushort Value { get; set; }
    }

    public class StringOutput
    {
        /// <summary>
        /// Raised with each value as it is sent, for the host.
        /// </summary>
        public event Action<string> Sent;

        public StringOutput( uint index, SplusObject owner )
        {
        }

        public void UpdateValue( CrestronString value )
        {
            Sent?.Invoke( value.ToString() );
        }
    }

    public class UShortParameter
    {
        public UShortParameter( uint index, SplusObject owner )
        {
        }

        public ushort Value { get; set; }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) : this( owner, false )
        {
        }

        public SplusStructureBase( SplusObject owner, bool isVolatile )
        {
            Owner = owner;
        }

        public SplusObject Owner { get; }

        // The module keeps no NVRAM values, so there is nothing to list.
        public void PopulateCustomAttributeList( bool flag )
        {
        }
    }

    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Field )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int index, bool isStructure, bool isVolatile )
        {
        }
    }

    // The module opens no socket; these carry a plain value only.
    public class SocketInfo
    {
        public bool ResolveHostName;

        public SocketInfo( int count, SplusObject owner )
        {
        }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}
