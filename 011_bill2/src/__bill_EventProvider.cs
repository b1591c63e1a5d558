/*
 * Connects a COM object's events to .NET delegates through the standard connection-point
 * mechanism. The constructor keeps the object as a connection-point container. The first add_ call
 * looks up the connection point for one fixed interface ID. Every add_ call then creates a fresh
 * sink helper, advises it on that point, and records its cookie and delegate in a shared list.
 * Each remove_ call finds the first helper holding an equal delegate for its event, unadvises it
 * by cookie and, when that was the last helper, releases the connection point so a later add_
 * starts over. Dispose unadvises whatever is left, and every method locks on the instance.
 */
namespace bill2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Implements __bill_Event with one add_ and remove_ pair per event. All event kinds share one
    /// connection point and one helper list, and each subscription costs exactly one Advise call
    /// whatever its kind.
    /// </summary>
    internal sealed class __bill_EventProvider : __bill_Event, IDisposable
    {
        // Fields

        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers currently advised, in subscription order, across all event kinds. Init creates
        /// the list, and it is set back to null together with m_ConnectionPoint, so the two fields
        /// are null or non-null at the same time.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Found by Init. It is null before the first subscription and again after the last one is
        /// removed or after Dispose; add_ methods test it to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        // Methods

        private void Init()
        {
            // Called only from add_ methods, under the instance lock, and only while
            // m_ConnectionPoint is null.
            IConnectionPoint tmpConnectionPoint = null;

            // Interface ID of the outgoing event interface whose connection point is requested
            // from the container; it has to match an interface the COM object exposes as a source.
            Guid tmp__bill_EventsGUID = new Guid("CC88ABD3-220A-4069-BF1B-A9C7022BC162");

            // If the constructor received null, this throws a NullReferenceException. A failed
            // lookup surfaces as an exception before either field is assigned, so the next add_
            // call simply tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp__bill_EventsGUID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // A new list is made each time the point is found, because removing the last helper or
            // disposing discards the previous list.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes handler by advising a new helper that carries only this delegate. Adding the
        /// same handler twice makes two helpers, so each loginOK event reaches it twice until it is
        /// removed twice.
        /// </summary>
        public void add_loginOK(__bill_loginOKEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Connects lazily, on the first subscription or on the first one after the
                    // connection was released.
                    this.Init();
                }

                // The helper is the object the event source calls back; one helper is made per
                // subscription, never shared.
                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                // Advise runs before the delegate is stored. If it throws, nothing is added to the
                // list, and a connection point found by Init just above stays in place.
                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                // The cookie is the only handle Unadvise accepts, so remove_ methods and Dispose
                // read it back from the helper.
                tmp_SinkHelper.m_dwCookie = cookie;
                // Only this delegate field of the helper is set and its others stay null, which
                // lets remove_ methods of other events pass over it.
                tmp_SinkHelper.m_loginOKDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Unsubscribes the first helper whose loginOK delegate equals handler under
        /// Delegate.Equals. A handler never added, or a null handler, leaves everything unchanged.
        /// </summary>
        public void remove_loginOK(__bill_loginOKEventHandler handler)
        {
            lock (this)
            {
                // Null while no subscription exists, so removing before any add_ or after the last
                // removal does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // cnt is read before removal and still equals the list count when a match is
                    // found, because the loop stops right after RemoveAt.
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The null test skips helpers created for other events, whose loginOK
                        // field was never set.
                        if (tmp_SinkHelper.m_loginOKDelegate != null
                                && tmp_SinkHelper.m_loginOKDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Stops the source from calling this helper, using the cookie saved at
                            // Advise time.
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // cnt <= 1 means the list has just become empty. With two helpers cnt
                            // is 2 and the point stays. With one, cnt is 1, so the point is
                            // released and both fields reset, and the next add_ calls Init again.
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one helper goes per call, even if the same handler was added
                            // several times.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription path as add_loginOK, with the delegate kept in the loginErr field of
        /// its own helper.
        /// </summary>
        public void add_loginErr(__bill_loginErrEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                // The cookie comes from this call and is stored on the helper straight after, for
                // the matching remove_loginErr or Dispose.
                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_loginErrDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Same search as remove_loginOK, but it compares only the loginErr field, so a delegate
        /// equal to handler stored under another event is never removed here.
        /// </summary>
        public void remove_loginErr(__bill_loginErrEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_loginErrDelegate != null
                                && tmp_SinkHelper.m_loginErrDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            // Releases the shared point when this was the last helper of any kind,
                            // not merely the last loginErr one. For example, one loginOK and one
                            // loginErr helper give cnt 2, so removing the loginErr handler keeps
                            // the point.
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a billArrival handler through a helper of its own. Three handlers added here
        /// mean three cookies and three advised helpers.
        /// </summary>
        public void add_billArrival(__bill_billArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                // A new connection point from Init is used here straight away; no other step in
                // this method depends on whether Init ran.
                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_billArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one billArrival subscription, leaving helpers of every other event untouched.
        /// </summary>
        public void remove_billArrival(__bill_billArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_billArrivalDelegate != null
                                && tmp_SinkHelper.m_billArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The list entry is gone before Unadvise runs, and the loop breaks
                            // right after, so the shifted indexes are never read.
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an Error handler; the helper's Error field is the only one set.
        /// </summary>
        public void add_Error(__bill_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_ErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes the first helper whose Error delegate equals handler; a non-matching handler
        /// leaves the list and connection point as they were.
        /// </summary>
        public void remove_Error(__bill_ErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, so a new delegate built from
                        // the same instance method still matches the stored one.
                        if (tmp_SinkHelper.m_ErrorDelegate != null
                                && tmp_SinkHelper.m_ErrorDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a checkAccount handler, calling Init first if no connection is held.
        /// </summary>
        public void add_checkAccount(__bill_checkAccountEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_checkAccountDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one checkAccount subscription by delegate equality and cookie.
        /// </summary>
        public void remove_checkAccount(__bill_checkAccountEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_checkAccountDelegate != null
                                && tmp_SinkHelper.m_checkAccountDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                // Release happens only when no helper of any kind remains; both
                                // fields are then nulled so the next add_ starts from Init.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a callOut handler with a dedicated helper and cookie.
        /// </summary>
        public void add_callOut(__bill_callOutEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_callOutDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes the first matching callOut helper; later duplicates of the same handler stay
        /// advised.
        /// </summary>
        public void remove_callOut(__bill_callOutEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_callOutDelegate != null
                                && tmp_SinkHelper.m_callOutDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a changePassword handler; the instance lock keeps Init and the list update
        /// from interleaving with other add_ or remove_ calls on this object.
        /// </summary>
        public void add_changePassword(__bill_changePasswordEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_changePasswordDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one changePassword subscription; nothing happens if the list is null or holds no
        /// equal delegate.
        /// </summary>
        public void remove_changePassword(__bill_changePasswordEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_changePasswordDelegate != null
                                && tmp_SinkHelper.m_changePasswordDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a queryCharages handler through its own helper.
        /// </summary>
        public void add_queryCharages(__bill_queryCharagesEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_queryCharagesDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes the first helper whose queryCharages delegate equals handler.
        /// </summary>
        public void remove_queryCharages(__bill_queryCharagesEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_queryCharagesDelegate != null
                                && tmp_SinkHelper.m_queryCharagesDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                // The connection point is released only here or in Dispose, and
                                // only once the list has no helpers left.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a srvClsInfoArrival handler, connecting first when needed.
        /// </summary>
        public void add_srvClsInfoArrival(__bill_srvClsInfoArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_srvClsInfoArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one srvClsInfoArrival subscription, unadvising it by its stored cookie.
        /// </summary>
        public void remove_srvClsInfoArrival(__bill_srvClsInfoArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_srvClsInfoArrivalDelegate != null
                                && tmp_SinkHelper.m_srvClsInfoArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a morningCallSetArrival handler with a helper of its own.
        /// </summary>
        public void add_morningCallSetArrival(__bill_morningCallSetArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_morningCallSetArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes the first matching morningCallSetArrival helper and releases the point if it was
        /// the only helper left.
        /// </summary>
        public void remove_morningCallSetArrival(__bill_morningCallSetArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_morningCallSetArrivalDelegate != null
                                && tmp_SinkHelper.m_morningCallSetArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a morningCallGetArrival handler through the shared connection point.
        /// </summary>
        public void add_morningCallGetArrival(__bill_morningCallGetArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_morningCallGetArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one morningCallGetArrival subscription; the search order is subscription order,
        /// so the earliest equal delegate goes first.
        /// </summary>
        public void remove_morningCallGetArrival(__bill_morningCallGetArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_morningCallGetArrivalDelegate != null
                                && tmp_SinkHelper.m_morningCallGetArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a morningCallCancelArrival handler.
        /// </summary>
        public void add_morningCallCancelArrival(__bill_morningCallCancelArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_morningCallCancelArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one morningCallCancelArrival subscription by delegate equality.
        /// </summary>
        public void remove_morningCallCancelArrival(__bill_morningCallCancelArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_morningCallCancelArrivalDelegate != null
                                && tmp_SinkHelper.m_morningCallCancelArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an otherIDTisInfoArrival handler; the helper is advised even though the
        /// handler is only stored afterwards.
        /// </summary>
        public void add_otherIDTisInfoArrival(__bill_otherIDTisInfoArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_otherIDTisInfoArrivalDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes the first helper holding an equal otherIDTisInfoArrival delegate; helpers set
        /// only for otherIDTisInfoArrival2 are skipped because that is a separate field.
        /// </summary>
        public void remove_otherIDTisInfoArrival(__bill_otherIDTisInfoArrivalEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_otherIDTisInfoArrivalDelegate != null
                                && tmp_SinkHelper.m_otherIDTisInfoArrivalDelegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an otherIDTisInfoArrival2 handler with its own helper and cookie.
        /// </summary>
        public void add_otherIDTisInfoArrival2(__bill_otherIDTisInfoArrival2EventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                __bill_SinkHelper tmp_SinkHelper = new __bill_SinkHelper();
                int cookie = 0;

                this.m_ConnectionPoint.Advise(tmp_SinkHelper, out cookie);
                tmp_SinkHelper.m_dwCookie = cookie;
                tmp_SinkHelper.m_otherIDTisInfoArrival2Delegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_SinkHelper);
            }

        }

        /// <summary>
        /// Removes one otherIDTisInfoArrival2 subscription, following the same release rule as
        /// every other remove_ method.
        /// </summary>
        public void remove_otherIDTisInfoArrival2(__bill_otherIDTisInfoArrival2EventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tmp_SinkHelper.m_otherIDTisInfoArrival2Delegate != null
                                && tmp_SinkHelper.m_otherIDTisInfoArrival2Delegate.Equals(handler) == true)
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaving right after the match keeps the stale cnt from being used
                            // against a list that is now one shorter.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the container only; no COM call happens until the first add_. The cast throws
        /// InvalidCastException when the object does not support IConnectionPointContainer, while a
        /// null container is accepted here and fails only later in Init.
        /// </summary>
        public __bill_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Ends every connection still advised by add_ calls, releases the connection point and
        /// suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                // With no connection held there is nothing to unadvise. m_aEventSinkHelpers is
                // non-null whenever m_ConnectionPoint is, so reading Count does not hit null.
                if (this.m_ConnectionPoint != null)
                {
                    int i, cnt = this.m_aEventSinkHelpers.Count;

                    for (i = 0; i < cnt; i++)
                    {
                        __bill_SinkHelper tmp_SinkHelper = (__bill_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Unadvises helpers of every event kind by cookie; the list itself is
                        // dropped afterwards rather than emptied entry by entry.
                        this.m_ConnectionPoint.Unadvise(tmp_SinkHelper.m_dwCookie);
                    }
                    // Resetting both fields returns the object to its state after construction, so
                    // a later add_ would call Init again on the stored container.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Reached whether or not a connection existed.
            System.GC.SuppressFinalize(this);
        }
    }
}
