/*
 * Opens a .NET Remoting proxy to an out-of-process service that implements ICxSfActions and
 * forwards user activation changes to it without blocking the caller. The first constructed
 * manager reads the service address and channel timeout from configuration, falling back to
 * built-in defaults. It stores the proxy and a delegate in static fields that every later instance
 * reuses. UpdateSalesForce_Async queues the delegate on the thread pool, and the private
 * UpdateSalesForce then makes the remote call and logs its outcome.
 */
#region Using

using System;
using System.Runtime.Remoting.Channels;

using Belvelio.SolviNix;

using CxSaleForceIntegrator.Contracts;

#endregion

namespace CxSourceAnalyzerManager.CxSaleForceConnectionManager
{
    #region SaleForceIntegrationMethodInvoker ( Delegate )
    /// <summary>
    /// Signature shared by the private UpdateSalesForce and the asynchronous wrapper, so that
    /// BeginInvoke can pass both arguments through.
    /// </summary>
    delegate void SaleForceIntegrationMethodInvoker (string userName, bool activated);
    #endregion
    
    /// <summary>
    /// Construct at least one instance before calling UpdateSalesForce_Async, because the
    /// constructor is what fills the static proxy and delegate fields.
    /// </summary>
    public class CxSaleForceConnectionManager : GeneralManager
    {
        #region Data members

        private const string BELVELIO_SALEFORCE_REMOTE_OBJECT_URI = 
                             "tcp://localhost:9876/CxSaleForceIntegration";

        /// <summary>
        /// Default channel timeout of 60000 milliseconds, used when the configured value is missing
        /// or not an integer.
        /// </summary>
        private static int CX_SALEFORCE_REMOTE_CONNECTION_TIMEOUT = 60000;

        private static Object _lockingObject = new object();

        /// <summary>
        /// Bound to the instance that first initialized the proxy, so log lines from asynchronous
        /// calls carry that instance's Id.
        /// </summary>
        private static SaleForceIntegrationMethodInvoker _updateSFDelegate;

        /// <summary>
        /// Shared by all instances, and its being null is what tells the constructor whether
        /// initialization is still needed.
        /// </summary>
        private static ICxSfActions _cxSfActions;

        #endregion

        #region Constructor

        public CxSaleForceConnectionManager(string pId) : base (pId)
        {
            try
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.ctor.Entrance", Id);

                    // Only the first successful construction reaches the setup below. Later
                    // instances skip it and log only entrance and exit.
                    if (_cxSfActions == null)
                    {
                        // An empty or missing setting falls back to the built-in URI.
                        string remoteObjectUri = CxConfiguration.GetValue("BELVELIO_SALEFORCE_REMOTE_OBJECT_URI");

                        int remoteConnectionTimout = CX_SALEFORCE_REMOTE_CONNECTION_TIMEOUT;

                        if (string.IsNullOrEmpty(remoteObjectUri))
                        {
                            remoteObjectUri = BELVELIO_SALEFORCE_REMOTE_OBJECT_URI;
                        }

                        try
                        {
                            // TryParse sets the out value to 0 on failure, so it is reset here.
                            // For example, "abc" gives 60000, while "30000" is used as is, and so
                            // would any other integer, including zero.
                            if (!int.TryParse(CxConfiguration.GetValue("CX_SALEFORCE_REMOTE_CONNECTION_TIMEOUT"), out remoteConnectionTimout))
                            {
                                remoteConnectionTimout = CX_SALEFORCE_REMOTE_CONNECTION_TIMEOUT;
                            }
                        }
                        catch
                        {
                            remoteConnectionTimout = CX_SALEFORCE_REMOTE_CONNECTION_TIMEOUT;
                        }

                        // Getting remote service
                        object remoteService =
                                    Activator.GetObject(typeof(ICxSfActions), remoteObjectUri);

                        // Alter time-out parameter.
                        if (remoteService != null)
                        {
                            // Sets the per-proxy channel sink property, so the configured timeout
                            // applies to calls made through this proxy.
                            ChannelServices.GetChannelSinkProperties(remoteService)["Timeout"] = remoteConnectionTimout;
                        }

                        // If the object at the URI does not cast to ICxSfActions, the field stays
                        // null and the throw below is wrapped again by the outer catch.
                        _cxSfActions = remoteService as ICxSfActions;

                        if (_cxSfActions == null)
                        {
                            throw new Exception(
                                    "CxSaleForceConnectionManager.ctor", 
                                        new  Exception("Cannot initialize remote Cx sale-force manager object"));
                        }

                        // Created only after the proxy is confirmed non-null, so the asynchronous
                        // path never runs against an uninitialized proxy.
                        _updateSFDelegate = new SaleForceIntegrationMethodInvoker(UpdateSalesForce);

                        CxLogger.LogInformation("Remote Cx sale-force manager object was successfully initialized");
                    }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                CxLogger.LogError(
                    string.Format("CxSaleForceConnectionManager.ctor failed (Id: {0}, uri: {1})", 
                        Id, BELVELIO_SALEFORCE_REMOTE_OBJECT_URI));
                
                // Callers see an exception whose inner exception is the original failure.
                throw new Exception("CxSaleForceConnectionManager.ctor", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.ctor.Exit", Id,
                                            BELVELIO_SALEFORCE_REMOTE_OBJECT_URI);
            }
        }

        #endregion

        #region Public methods

        #region UpdateSaleForce

        private void UpdateSalesForce(string userName, bool activated)
        {
            try
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.UpdateSaleForce.Entrance", Id);

                    try
                    {
                        // Failures of this remote call are logged in the inner catch and not
                        // rethrown, so the caller receives no error.
                        _cxSfActions.UpdateSalesForce(userName, activated);

                        CxLogger.LogInformation("Call UpdateSalesForce passed with no exception:", Id, userName);
                    }
                    catch(Exception saleForceIntegrationException)
                    {
                        CxLogger.LogError("CxSaleForceConnectionManager.UpdateSalesForce Failed:", Id, userName);
                        CxLogger.LogError(saleForceIntegrationException);
                    }
            }
            catch (Exception ex)
            {
                CxLogger.LogError("CxSaleForceConnectionManager.UpdateSalesForce Failed:", Id, userName);
                CxLogger.LogError(ex);

                throw new Exception("CxSaleForceConnectionManager.UpdateSalesForce", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.UpdateSaleForce.Exit", Id , userName);
            }
        }
        #endregion

        #region UpdateSaleForce

        /// <summary>
        /// Returns as soon as the call is queued, and the outcome of the remote update is visible
        /// only in the log.
        /// </summary>
        public void UpdateSalesForce_Async(string userName, bool activated)
        {
            try
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.UpdateSaleForce_Async.Entrance", Id);

                // No callback or state is passed and EndInvoke is never called, so the result of
                // the call is not collected.
                _updateSFDelegate.BeginInvoke(userName, activated, null, null);
            }
            catch (Exception ex)
            {
                CxLogger.LogError("CxSaleForceConnectionManager.UpdateSaleForce_Async Failed:", Id, userName);
                CxLogger.LogError(ex);

                throw new Exception("CxSaleForceConnectionManager.UpdateSaleForce_Async", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("CxSaleForceConnectionManager.UpdateSaleForce_Async.Exit", Id, userName);
            }
        }
        #endregion

        #endregion
    }
}
