// Stands in for the control processor's SIMPL+ runtime (Crestron.Logos.SplusLibrary): the
// functions that the user module in src/ calls. Text positions are 1-based, times in hundredths of
// a second.
using System;
using System.Globalization;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value )
        {
            return value != 0;
        }

        public static int BoolToInt( bool value )
        {
            return value ? 1 : 0;
        }

        public static int Length( CrestronString text )
        {
            return text.ToString().Length;
        }

        /// <summary>
        /// The position of the first needle in text, or 0 where there is none.
        /// </summary>
        public static int Find( CrestronString needle, CrestronString text )
        {
            return text.ToString().IndexOf( needle.ToString(), StringComparison.Ordinal ) + 1;
        }

        /// <summary>
        /// Removes and returns the text up to and including the first delimiter; "" and no change
        /// where there is none.
        /// </summary>
        public static string Remove( CrestronString delimiter, CrestronString text )
        {
            int position = Find( delimiter, text );
            if ( position == 0 )
                return "";
            return Remove( position - 1 + Length( delimiter ), text );
        }

        public static string Remove( int count, CrestronString text )
        {
            string value = text.ToString();
            count = Math.Clamp( count, 0, value.Length );
            text.UpdateValue( value.Substring( count ) );
            return value.Substring( 0, count );
        }

        public static string Left( CrestronString text, int count )
        {
            return Mid( text, 1, count );
        }

        public static string Mid( CrestronString text, int start, int count )
        {
            string value = text.ToString();
            int from = Math.Max( start, 1 ) - 1;
            if ( count <= 0 || from >= value.Length )
                return "";
            return value.Substring( from, Math.Min( count, value.Length - from ) );
        }

        /// <summary>
        /// The first run of digits, skipping what stands before it; 0 where there is none.
        /// </summary>
        public static int Atoi( CrestronString text )
        {
            int result = 0;
            bool inDigits = false;
            foreach ( char c in text.ToString() )
            {
                if ( c >= '0' && c <= '9' )
                {
                    result = unchecked( result * 10 + ( c - '0' ) );
                    inDigits = true;
                }
                else if ( inDigits )
                    break;
            }
            return result;
        }

        public static string ItoA( int value )
        {
            return value.ToString( CultureInfo.InvariantCulture );
        }

        public static int Not( int value )
        {
            return value == 0 ? 1 : 0;
        }

        /// <summary>
        /// Waits, letting the module's other events run meanwhile.
        /// </summary>
        public static void Delay( int hundredths )
        {
            int depth = 0;
            for ( ; Monitor.IsEntered( SplusObject.RuntimeLock ); depth++ )
                Monitor.Exit( SplusObject.RuntimeLock );
            Thread.Sleep( hundredths * 10 );
            for ( ; depth > 0; depth-- )
                Monitor.Enter( SplusObject.RuntimeLock );
        }

        public static string Time()
        {
            return DateTime.Now.ToString( "HH:mm:ss", CultureInfo.InvariantCulture );
        }

        public static void SetArray( CrestronString[] array, CrestronString text )
        {
            foreach ( CrestronString element in array )
                element.UpdateValue( text );
        }

        public static void ClearBuffer( CrestronString buffer )
        {
            buffer.UpdateValue( "" );
        }
    }
}
