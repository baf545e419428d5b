/*
 * Routes device and timer events to the enabled rules of the configured automation info and
 * gathers the actions they return. The constructor takes the rule list and the config once, and
 * every method reads them afterwards. Start hands each enabled condition rule the config's
 * condition collection. The contact, analog and timer handlers then walk the rules in list order,
 * test each rule's type, call its matching method and append any returned actions to a single
 * typed array. Stop has no body.
 */
using System;
using System.Collections;
using DaldeTix.Data;


namespace DaldeTix.Automation
{
    internal class AutomationLogic
    {

        /// <summary>
        /// When this is null, the event handlers return an empty array and GetADUpdateInformation
        /// returns whatever an empty collection yields.
        /// </summary>
        private AutomationInfo mInfo = null;
        private DaldeTixConfig mConfig = null;

        /// <summary>
        /// config is dereferenced at once, so it must not be null, but its automation info may be
        /// null.
        /// </summary>
        public AutomationLogic(DaldeTixConfig config)
        {
            mInfo = config.AutomactionInfo;
            mConfig = config;
        }

        public void Start()
        {
            if (mInfo != null)
            {
                for (int i = 0; i < mInfo.Rules.Count; i++)
                {
                    // Each entry is cast to BaseRule, so an entry of another type throws
                    // InvalidCastException here and in every loop below.
                    BaseRule rule = (BaseRule)mInfo.Rules[i];
                    if (rule.Enabled)
                    {

                        if (rule is ConditionRule)
                        {
                            ConditionRule condRule = (ConditionRule)rule;
                            // Only enabled rules are attached, so a rule that is disabled when
                            // Start runs is never given the condition collection.
                            condRule.Attach(mConfig.ConditionCollection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// AD値更新通知情報アイテムのコレクションを取得します
        /// </summary>
        /// <returns>ADUpdateInfomationアイテムのコレクション</returns>
        /// <remarks>AD値更新通知情報アイテムのコレクションを取得します</remarks>
        public ADUpdateInfomation[] GetADUpdateInformation()
        {
            ADUpdateInfoCollection ret = new ADUpdateInfoCollection();

            if (mInfo != null)
            {
                for (int i = 0; i < mInfo.Rules.Count; i++)
                {
                    BaseRule rule = (BaseRule)mInfo.Rules[i];
                    if (rule.Enabled)
                    {

                        if (rule is ADRule)
                        {
                            ADRule adRule = (ADRule)rule;
                            // A null result is skipped, so enabled AD rules that have nothing to
                            // report add no entry.
                            ADUpdateInfomation del = adRule.GetAdUpdateInfomation();
                            if (del != null)
                            {
                                ret.Add(del);
                            }
                        }
                    }
                }
            }

            return ret.GetCollection();
        }

        /// <summary>
        /// Rules attached in Start are not detached here.
        /// </summary>
        public void Stop()
        {
        }

        //接点入力状態変化
        public ActionBase[] OnContactEnclousureStatusChange(ObjectID device, int firstBank, byte[] bankStatus)
        {
            // A null status array yields null, not an empty array, so callers must handle both
            // results.
            if (bankStatus == null)
                return null;

            ArrayList al = new ArrayList();

            if (mInfo != null)
            {
                for (int i = 0; i < mInfo.Rules.Count; i++)
                {

                    BaseRule rule = (BaseRule)mInfo.Rules[i];
                    if (rule.Enabled)
                    {

                        ContactClosureRule cRule;
                        ActionBase[] tmp;
                        // Contact closure and push notification rules take the same arguments, and
                        // the else-if means a rule is asked at most once per scan; rules of other
                        // types are ignored here.
                        if (rule is ContactClosureRule)
                        {
                            cRule = (ContactClosureRule)rule;
                            tmp = cRule.MatchOnScanContactClosure(device, firstBank, bankStatus);
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }
                        else if (rule is PushNotificationRule)
                        {
                            PushNotificationRule pRule = (PushNotificationRule)rule;
                            tmp = pRule.MatchOnScanContactClosure(device, firstBank, bankStatus);
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }
                    }
                }
            }

            // Results keep rule order: if the first matching rule returns two actions and the
            // second returns one, the array holds those three actions in that order. If nothing
            // matches, it is empty.
            return (ActionBase[])al.ToArray(typeof(ActionBase));
        }

        public ActionBase[] OnGetADValue(ObjectID device, int channelId, int value)
        {
            ArrayList al = new ArrayList();

            if (mInfo != null)
            {
                for (int i = 0; i < mInfo.Rules.Count; i++)
                {

                    BaseRule rule = (BaseRule)mInfo.Rules[i];
                    if (rule.Enabled)
                    {

                        if (rule is ADRule)
                        {
                            ADRule adRule = (ADRule)rule;
                            // Every enabled AD rule sees each reading, and it alone decides
                            // whether this device, channel and value produce actions.
                            ActionBase[] tmp = adRule.MatchOnAdValue(device, channelId, value);
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }
                    }
                }
            }

            return (ActionBase[])al.ToArray(typeof(ActionBase));
        }

        public ActionBase[] OnTimer(DateTime cur)
        {
            ArrayList al = new ArrayList();
            if (mInfo != null)
            {
                for (int i = 0; i < mInfo.Rules.Count; i++)
                {
                    BaseRule rule = (BaseRule)mInfo.Rules[i];
                    if (rule.Enabled)
                    {

                        TimePointRule tRule;
                        ActionBase[] tmp;

                        // The three type tests are separate ifs, not else-if, so a rule that
                        // passes more than one test is asked by each and adds actions from each.
                        if (rule is TimePointRule)
                        {
                            tRule = (TimePointRule)rule;
                            tmp = tRule.OnTimer(cur);
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }

                        if (rule is ScheduleRule)
                        {
                            ScheduleRule sRule = (ScheduleRule)rule;
                            tmp = sRule.OnTimer(cur);
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }

                        if (rule is ConditionRule)
                        {
                            ConditionRule cRule = (ConditionRule)rule;
                            // Condition rules get no time argument; they are simply re-evaluated
                            // on every timer call.
                            tmp = cRule.CheckCondition();
                            if (tmp != null)
                            {
                                al.AddRange(tmp);
                            }
                        }
                    }
                }
            }

            return (ActionBase[])al.ToArray(typeof(ActionBase));
        }
    }
}
