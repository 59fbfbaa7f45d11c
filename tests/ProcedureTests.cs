/*
 * Tests the count procedure through its standalone, caller-context and background entry points,
 * each reading users from a temp file named by the USERS_FILE environment variable. Every test
 * sets that variable before it creates or runs the procedure, since the stub repository reads the
 * path from it.
 */
using System;
using System.IO;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Security.Backend;
using Xunit;

// One class, as the tests share the USERS_FILE setting.
public class ProcedureTests
{
   static void SetUsersFile( params string[] users )
   {
      string path = Path.GetTempFileName( );
      File.WriteAllLines( path, users );
      Environment.SetEnvironmentVariable( "USERS_FILE", path );
   }

   [Fact]
   public void StandaloneCountLeavesOutAnonymousDevicesAndClosesItsOwnContext( )
   {
      // The expected 3 matches the three lines ending in ",F".
      SetUsersFile( "ann,F", "device1,T", "bob,F", "device2,T", "cid,F" );
      gam_gettotalregisteredusersproc procedure = new gam_gettotalregisteredusersproc( );
      Assert.Equal( 3, procedure.executeUdp( ) );
      // In the stub, CloseConnections nulls DataStore, so a second read of a closed context fails
      // with a null path.
      Assert.ThrowsAny<Exception>( ( ) => procedure.executeUdp( ) );
   }

   [Fact]
   public void CallersContextStaysOpenAndItsErrorIsReset( )
   {
      SetUsersFile( "ann,F", "device1,T" );
      IGxContext context = new GxContext( );
      DataStoreUtil.LoadDataStores( context );
      // Set non-zero first so the next assertion shows the procedure resets it.
      context.Gx_err = 1;
      new gam_gettotalregisteredusersproc( context ).execute( out long first );
      Assert.Equal( 0, context.Gx_err );
      // A second run on the same context still counts, so the first run left its DataStore in
      // place.
      new gam_gettotalregisteredusersproc( context ).execute( out long second );
      Assert.Equal( 1, first );
      Assert.Equal( 1, second );
   }

   [Fact]
   public void SubmitWritesAFailureToTheEventLogAndTheCallerGoesOn( )
   {
      // A fresh GUID name points at a file that does not exist, so the background read fails.
      string missing = Path.Combine( Path.GetTempPath( ), Guid.NewGuid( ) + ".txt" );
      Environment.SetEnvironmentVariable( "USERS_FILE", missing );
      StringWriter log = new StringWriter( );
      TextWriter eventLog = TextWriter.Synchronized( log );
      Console.SetError( eventLog );
      new gam_gettotalregisteredusersproc( ).executeSubmit( out long total );
      Assert.Equal( 0, total );
      // Polls for up to 10000 ms, and locks the same writer that the background thread writes to.
      Assert.True( SpinWait.SpinUntil( ( ) =>
      {
         lock ( eventLog )
         {
            return log.ToString( ).Contains( missing );
         }
      }, 10000 ) );
   }
}
