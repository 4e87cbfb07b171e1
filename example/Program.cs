using System;

namespace Example
{
    /// <summary>
    /// Starts the module as a control processor's program would, with POLLINTERVAL and
    /// TXMESSAGESPACING from the command line, then drives it from the lines typed in.
    /// </summary>
    public static class Program
    {
        public static void Main( string[] args )
        {
            Host host = new Host( Parameter( args, 0 ), Parameter( args, 1 ), text => Console.WriteLine( "COMMSTX: " + text.Replace( "\r", "\\r" ) ) );
            string line;
            while ( ( line = Console.ReadLine() ) != null )
            {
                if ( line.Trim().Length == 0 )
                    continue;
                string problem = host.Drive( line );
                if ( problem != null )
                    Console.WriteLine( problem );
                Console.WriteLine( host.Feedback() );
            }
        }

        private static ushort Parameter( string[] args, int index )
        {
            return args.Length > index ? ushort.Parse( args[ index ] ) : (ushort)0;
        }
    }
}
