// A plain stand-in for the runtime and the user repository that the procedure is generated
// against, with the members that it calls. The users live in the file that USERS_FILE names, a
// line each: "name,T" for an anonymous device user, "name,F" for any other.
using System;
using System.IO;
using System.Linq;
using System.Threading;
namespace GeneXus.Cache { }
namespace GeneXus.DataAccess { }
namespace GeneXus.Metadata { }
namespace GeneXus.Procedure { }
namespace GeneXus.Reorg { }
namespace GeneXus.Search { }
namespace GeneXus.WebControls { }
namespace GeneXus.Web.Security { }
namespace GeneXus.Application
{
   public interface IGxContext
   {
      int Gx_err { get; set; }
      string DataStore { get; set; }
      void SetDefaultTheme( string theme, bool isDefault );
      void SetSubmitInitialConfig( IGxContext context );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      public int Gx_err { get; set; }
      public string DataStore { get; set; }

      public void SetDefaultTheme( string theme, bool isDefault )
      {
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
      }

      public void CloseConnections( )
      {
         DataStore = null;
      }
   }

   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public abstract void initialize( );

      public abstract void cleanup( );

      protected void ExitApp( )
      {
      }

      protected void Submit( WaitCallback callback, object state )
      {
         new Thread( ( ) =>
         {
            try
            {
               callback( state );
            }
            catch ( Exception )
            {
            }
         } ).Start( );
      }
   }
}

namespace GeneXus.Data.NTier
{
   public static class DataStoreUtil
   {
      public static void LoadDataStores( GeneXus.Application.IGxContext context )
      {
         context.DataStore = Environment.GetEnvironmentVariable( "USERS_FILE" );
      }
   }
}

namespace GeneXus.Utils
{
   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine( source + ": " + e.Message );
      }
   }
}

namespace GeneXus.Programs.genexussecurity
{
   public class SdtGAMUsersCountFilter
   {
      public string gxTpr_Isdeviceanonymoususer;

      public SdtGAMUsersCountFilter( GeneXus.Application.IGxContext context )
      {
      }
   }

   public class SdtGAMRepository
   {
      private GeneXus.Application.IGxContext context;

      public SdtGAMRepository( GeneXus.Application.IGxContext context )
      {
         this.context = context;
      }

      public long getuserscount( SdtGAMUsersCountFilter filter )
      {
         return File.ReadLines( context.DataStore ).LongCount( line => line.EndsWith( "," + filter.gxTpr_Isdeviceanonymoususer ) );
      }
   }
}
