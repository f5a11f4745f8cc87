using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
    public class PlanRequestHelper
    {
        #region Bid requesting

        /// <summary>
        /// Gets the place of work that will remain, if the request will be allowed
        /// </summary>
        public static int GetRequestPlanWorkPlace(RequestDS.TRequestsRow rwReq, RequestDS dsReq, PlanDS dsPlans, MissingPlanDS dsMissingPlans)
        {
            switch (rwReq.nRequestType)
            {
                case (int)EnRequestType.ChangePlan:
                    {
                        // Exactly one day-extras row per employee and date is required; none or
                        // several fall through to the error value.
                        PlanDS.TDayPlanExtrasRow[] rwsPDPE = dsPlans.TDayPlanExtras.Select(String.Format("nEmpID={0} AND ndDate={1}", rwReq.nEmpID, rwReq.ndDate)) as PlanDS.TDayPlanExtrasRow[];

                        if (rwsPDPE.Length == 1)
                        {
                            return rwsPDPE[0].nBaseWorkPlaceID;
                        }

                        break;
                    }
                case (int)EnRequestType.MissingPlan:
                    {
                        MissingPlanDS.TMissingPlansRow rwMissPlan = dsMissingPlans.TMissingPlans.FindBynMissingPlanID(rwReq.nMissingPlanID);

                        if (rwMissPlan != null)
                        {
                            return rwMissPlan.nBaseWorkPlaceID;
                        }

                        break;
                    }
                case (int)EnRequestType.ExtendStay:
                    {
                        return rwReq.nWorkPlaceID;
                    }
            }

            // Reached when no row matched or the request type is unknown; callers cannot tell this
            // from a real workplace with ID 1.
            return 1; // error
        }

        /// <summary>
        /// Gets all the bids for a request and a given employee.
        /// If employee ID is 2, no employee filter is used
        /// </summary>
        public static RequestDS.TRequestBidsRow[] GetRequestBids(RequestDS dsReq, RequestDS.TRequestsRow rwReq, int nEmpID)
        {
            // The System employee acts as "no employee filter", returning approved bids from all
            // employees.
            if (nEmpID == (int)EnEmployees.System)
            {
                return dsReq.TRequestBids.Select(
                    String.Format("nRequestID={0} AND nStatus={1}",
                    rwReq.nRequestID, (byte)EnBidStatus.Approved)) as RequestDS.TRequestBidsRow[];
            }
            else
            {
                return dsReq.TRequestBids.Select(
                    String.Format("nRequestID={0} AND nStatus={1} AND nEmpID={2}",
                    rwReq.nRequestID, (byte)EnBidStatus.Approved, nEmpID)) as RequestDS.TRequestBidsRow[];
            }
        }

        /// <summary>
        /// Gets the accepted bid for request
        /// </summary>
        public static RequestDS.TRequestBidsRow GetRequestAcceptedBid(RequestDS dsReq, RequestDS.TRequestsRow rwReq)
        {
            RequestDS.TRequestBidsRow[] rwsBid = dsReq.TRequestBids.Select(
                String.Format("nRequestID={0} AND nStatus={1}",
                rwReq.nRequestID, (byte)EnBidStatus.Accepted)) as RequestDS.TRequestBidsRow[];

            // More than one accepted bid is treated the same as none and yields null.
            if (rwsBid.Length == 1)
            {
                return rwsBid[0];
            }

            return null;
        }

        /// <summary>
        /// Gets a bool indicating if employee has bid on request
        /// </summary>
        public static bool HasEmpBidOnRequest(RequestDS dsReq, int nRequestID, int nEmpID)
        {
            // Only approved or accepted bids count, so an employee whose bid has any other status
            // may bid again.
            return dsReq.TRequestBids.Select(
                String.Format("nRequestID={0} AND nEmpID={1} AND (nStatus={2} OR nStatus={3})",
                nRequestID, nEmpID, (byte)EnBidStatus.Approved, (byte)EnBidStatus.Accepted)).Length > 0;
        }

        #endregion

        #region Request vieweing

        /// <summary>
        /// Get the plan description for a missing plan request
        /// </summary>
        private static string GetPlanTextString(RequestDS dsReq, MissingPlanDS.TMissingPlansRow rwMP, int nViewedWorkPlaceID)
        {
            if (rwMP == null)
            {
                return "[Ukendt]";
            }

            string sFnug = "";

            string sDescr = 
                String.Format("{0}-{1} ({2}){3}", 
                    CDT.FromPackedTime(rwMP.ntBegin).ToString("HH:mm"),
                    CDT.FromPackedTime(rwMP.ntEnd).ToString("HH:mm"),
                    rwMP.nBreakLength,
                    sFnug);
            
            // The workplace is shown only when it differs from the one being viewed; an unknown
            // workplace leaves the text unbracketed.
            if (rwMP.nPlanWorkPlaceID != nViewedWorkPlaceID)
            {
                RequestDS.VWorkPlacesRow rwWPlace = dsReq.VWorkPlaces.FindBynWorkPlaceID(rwMP.nPlanWorkPlaceID);

                if (rwWPlace != null)
                {
                    sDescr = "[" + sDescr + "] " + rwWPlace.sLabel;
                }
            }

            return sDescr;
        }

        /// <summary>
        /// Describes an employee's plans for one date and returns the span of the work plans
        /// through ntMin and ntMax.
        /// </summary>
        public static string GetPlanTextString(RequestDS dsReq, PlanDS dsPlans, int nEmpID, int ndDate, int nViewedWorkPlaceID, out short ntMin, out short ntMax)
        {
            // Start at the extremes of short so the first work plan always sets both bounds.
            ntMin = 32767;
            ntMax = 0;

            PlanDS.TDayPlanExtrasRow[] rwsDE = dsPlans.TDayPlanExtras.Select(String.Format("nEmpID={0} AND ndDate={1}", nEmpID, ndDate)) as PlanDS.TDayPlanExtrasRow[];

            // Zero or several day rows give the unknown marker with ntMin and ntMax left at their
            // initial values.
            if (rwsDE.Length != 1)
            {
                return "[Ukendt]";
            }

            string sDescr = "";
            
            PlanDS.TDayPlanExtrasRow rwDE = rwsDE[0];

            bool bFirst = true;
            foreach (PlanDS.TPlansRow rwPlan in rwDE.GetTPlansRows())
            {
                if (rwPlan.nPlanTypeID == (int)EnPlanType.Work)
                {
                    // Work plans are joined with HTML line breaks, so the text is meant for HTML
                    // display.
                    if (!bFirst)
                    {
                        sDescr += "<BR>";
                    }

                    string sFnug = "";

                    string sPDescr =
                        String.Format("{0}-{1} ({2}){3}",
                            CDT.FromPackedTime(rwPlan.ntBegin).ToString("HH:mm"),
                            CDT.FromPackedTime(rwPlan.ntEnd).ToString("HH:mm"),
                            rwPlan.nBreakLength,
                            sFnug);

                    // Unlike the missing-plan variant, an unknown workplace is still bracketed and
                    // labelled as unknown.
                    if (rwPlan.nWorkPlaceID != nViewedWorkPlaceID)
                    {
                        RequestDS.VWorkPlacesRow rwWPlace = dsReq.VWorkPlaces.FindBynWorkPlaceID(rwPlan.nWorkPlaceID);

                        string sWName = (rwWPlace != null ? rwWPlace.sLabel : "Ukendt sted");

                        sPDescr = "[" + sPDescr + "] " + sWName;
                    }

                    sDescr += sPDescr;

                    bFirst = false;

                    // ntMin and ntMax cover work plans only; with none, they stay at 32767 and 0,
                    // so callers must treat ntMin > ntMax as "no work".
                    if (rwPlan.ntBegin < ntMin)
                        ntMin = rwPlan.ntBegin;

                    if (rwPlan.ntEnd > ntMax)
                        ntMax = rwPlan.ntEnd;
                }
                else
                {
                    // A non-work plan replaces everything built so far, so the result shows only
                    // the label of the last non-work plan plus any work plans after it.
                    sDescr = dsReq.VPlanTypes.FindBynPlanTypeID(rwPlan.nPlanTypeID).sLabel;
                }
            }


            return sDescr;
        }
        /// <summary>
        /// Gets a descriptive string for a request
        /// </summary>
        public static string GetRequestString(RequestDS dsReq, PlanDS dsPlans, MissingPlanDS dsMP, int nViewedWorkPlaceID, RequestDS.TRequestsRow rwReq)
        {
            switch (rwReq.nRequestType)
            {
                case (int)EnRequestType.ChangePlan:
                    {
                        short ntMin, ntMax;
                        return GetPlanTextString(dsReq, dsPlans, rwReq.nEmpID, rwReq.ndDate, nViewedWorkPlaceID, out ntMin, out ntMax);
                        
                    }
                case (int)EnRequestType.MissingPlan:
                    {
                        MissingPlanDS.TMissingPlansRow rwMP = dsMP.TMissingPlans.FindBynMissingPlanID(rwReq.nMissingPlanID);

                        if (rwMP == null)
                            return "Ukendt plan";

                        return GetPlanTextString(dsReq, rwMP, nViewedWorkPlaceID);
                    }
                case (int)EnRequestType.ExtendStay:
                    {
                        RequestDS.VPlanTypesRow rwVPT = dsReq.VPlanTypes.FindBynPlanTypeID(rwReq.nPlanTypeID);

                        return rwVPT.sLabel;
                    }
                default:
                    {
                        return "[Ukendt]";
                    }
            }
        }
        #endregion

        #region CanBid?

        /// <summary>
        /// Is employee able to bid on request?
        /// </summary>
        public static bool CanEmpBidOnRequest(int nEmpID, RequestDS.TRequestsRow rwReq, RequestDS dsReq, PlanDS dsPlans, short ntBegin, short ntEnd)
        {
            // Extend-stay requests are never open for bidding.
            if (rwReq.nRequestType == (int)EnRequestType.ExtendStay)
                return false;

            // The requester cannot bid on their own request.
            if (rwReq.nEmpID == nEmpID)
                return false;

            if (HasEmpBidOnRequest(dsReq, rwReq.nRequestID, nEmpID))
                return false;

            PlanDS.TDayPlanExtrasRow[] rwsDPE = dsPlans.TDayPlanExtras.Select(String.Format("nEmpID={0} AND ndDate={1}", nEmpID, rwReq.ndDate)) as PlanDS.TDayPlanExtrasRow[];

            // The bidder needs exactly one day row and at least one plan on the request date to be
            // considered.
            if (rwsDPE.Length != 1)
            {
                return false;
            }

            PlanDS.TPlansRow[] rwPlans = rwsDPE[0].GetTPlansRows();

            if (rwPlans.Length == 0)
            {
                return false;
            }

            bool bCandidate = rwPlans[0].nPlanTypeID == (int)EnPlanType.Work;

            // The loop stops at the first non-work plan or the first overlap; half-open test, so a
            // bid ending exactly when a plan begins (e.g. 08:00-12:00 against 12:00-16:00) does
            // not count as overlap.
            for (int i = 0; bCandidate && i < rwPlans.Length; i++)
            {
                if (rwPlans[i].nPlanTypeID != (int)EnPlanType.Work)
                    bCandidate = false;

                // Tjek om der er overlap
                if (ntEnd > rwPlans[i].ntBegin && ntBegin < rwPlans[i].ntEnd)
                    bCandidate = false;
            }

            // A day that is not all non-overlapping work still qualifies when its first plan is
            // extra time; that path skips the overlap check entirely.
            if (!bCandidate)
            {
                if (rwPlans[0].nPlanTypeID != (int)EnPlanType.ExtraTime)
                    return false;
            }

            return true;
        }

        #endregion

    }
}
