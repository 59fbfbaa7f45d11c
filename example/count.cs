#:project ../src/Backend.csproj
// Does the runtime's part: prints the count, or with "submit" runs it in the background.
using System;
using GeneXus.Security.Backend;

gam_gettotalregisteredusersproc procedure = new gam_gettotalregisteredusersproc( );
if ( args.Length > 0 && args[0] == "submit" )
{
   procedure.executeSubmit( out _ );
}
else
{
   Console.WriteLine( procedure.executeUdp( ) );
}
