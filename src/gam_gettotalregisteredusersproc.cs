/*
 * Counts registered users through the GAM repository with a users-count filter and hands the total
 * back as a long. The parameterless constructor creates and owns its own context; the other reuses
 * the caller's context. Every entry point calls initialize before executePrivate, because
 * initialize creates the filter object that executePrivate sets and passes to the count.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.DataAccess;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Search;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.Web.Security;
using System;
namespace GeneXus.Security.Backend
{
   public class gam_gettotalregisteredusersproc : GXProcedure
   {
      public gam_gettotalregisteredusersproc( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GAMDesignSystem", true);
      }

      public gam_gettotalregisteredusersproc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out long aP0_TotalUsers )
      {
         this.AV9TotalUsers = 0 ;
         initialize();
         executePrivate();
         aP0_TotalUsers=this.AV9TotalUsers;
      }

      public long executeUdp( )
      {
         // The out value is discarded because execute has already stored the count in
         // AV9TotalUsers, which is returned here.
         execute(out _);
         return AV9TotalUsers ;
      }

      public void executeSubmit( out long aP0_TotalUsers )
      {
         gam_gettotalregisteredusersproc objgam_gettotalregisteredusersproc;
         objgam_gettotalregisteredusersproc = new gam_gettotalregisteredusersproc();
         objgam_gettotalregisteredusersproc.AV9TotalUsers = 0 ;
         objgam_gettotalregisteredusersproc.context.SetSubmitInitialConfig(context);
         objgam_gettotalregisteredusersproc.initialize();
         // The count runs on a separately built instance through Submit, and the out parameter is
         // then read from this instance's own field.
         Submit( executePrivateCatch,objgam_gettotalregisteredusersproc);
         aP0_TotalUsers=this.AV9TotalUsers;
      }

      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gam_gettotalregisteredusersproc)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is logged and then rethrown unchanged.
            GXUtil.SaveToEventLog( "GeneXus 18 U2 - Trunk", e );
            throw;
         }
      }

      void executePrivate( )
      {
         AV8GAMUsersCountFilter.gxTpr_Isdeviceanonymoususer = "F";
         // If getuserscount throws, the cleanup call after it is skipped.
         AV9TotalUsers = new GeneXus.Programs.genexussecurity.SdtGAMRepository(context).getuserscount( AV8GAMUsersCountFilter) ;
         cleanup();
      }

      public override void cleanup( )
      {
         this.CloseOpenCursors();
         // Connections are closed only when this instance created its own context, since a shared
         // context is the caller's to close.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV8GAMUsersCountFilter = new GeneXus.Programs.genexussecurity.SdtGAMUsersCountFilter(context);
         context.Gx_err = 0;
      }

      private long AV9TotalUsers ;
      private GeneXus.Programs.genexussecurity.SdtGAMUsersCountFilter AV8GAMUsersCountFilter ;
   }

}
