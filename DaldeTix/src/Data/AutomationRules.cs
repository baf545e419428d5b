/*
 * Defines two automation rules and a container that holds the project's rules for XML
 * serialization. HttpRequestRule tests a request string against its criterion and hands back its
 * one action on a match, reporting the match through a ref flag. XKeysRule is polled with a device
 * and its indicator groups. It returns edge actions when the contact state flips, and level
 * actions throttled by CheckInterval plus per-level intervals, so it keeps the previous state and
 * timestamps on the instance between calls. AutomationInfo deep-copies its rule list by calling
 * each element's Copy.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace DaldeTix.Data
{
	//=============================================================================================
	/// <summary>
	/// Http Request Rule
	/// </summary>
	public class HttpRequestRule : BaseRule
	{
		//-----------------------------------------------------------------------------------------
		[XmlElement(typeof(HttpCriterion))]
		public NCriterion Criterion;
		public ActionBase HttpAction;

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// 복제 복사본 리턴
		/// </summary>
		/// <returns></returns>
		public override BaseRule Clone()
		{
			// The criterion and action are deep-cloned only when present; the private
			// LastCheckTime is not carried over, so the copy starts at DateTime.MinValue.
			HttpRequestRule p = new HttpRequestRule();

			if( this.Criterion != null )
				p.Criterion = this.Criterion.Clone();

			if( this.HttpAction != null )
				p.HttpAction = this.HttpAction.Clone();

			p.Name = this.Name;
			p.Comment = this.Comment;
			p.Enabled = this.Enabled;

			return p;
		}

		//-------------------------------------------------------------------------------------------
		public ActionBase[] MatchHttpRequest(string request, ref bool processed)
		{
			
			
			// With no criterion this returns before touching processed, so the caller's flag keeps
			// whatever value it had.
			if( this.Criterion == null ) return null;
			
			// The XmlElement attribute deserializes Criterion as HttpCriterion; any other subtype
			// assigned in code makes this cast throw InvalidCastException.
			HttpCriterion criterion = (HttpCriterion)Criterion;

			ArrayList ar = new ArrayList();
	
			bool match = criterion.Match( request );

			// The flag reports the match even when HttpAction is null and the method returns null.
			processed = match;
			if( match && this.HttpAction != null)
				AddAction(ar, this.HttpAction);
		

			// Callers get null rather than an empty array when nothing fired.
			if( ar.Count == 0 )
				return null;

			return (ActionBase[]) ar.ToArray( typeof(ActionBase) );
		}

		//-------------------------------------------------------------------------------------------
		private ArrayList AddAction(ArrayList ar, ActionBase act)
		{
			
			if( act != null )
				ar.Add( act );

			return ar;
		}

		//-------------------------------------------------------------------------------------------
		public override string [] GetItemStrings()
		{
			string criterion = "None";
			if( Criterion != null ) criterion = Criterion.GetDescription();
			
			// Enabled rules show a single space and disabled rules an empty string in the first
			// display column.
			string disable = (Enabled) ? " " : "";

			return new string[]{disable, Name, "Http Request Rule", criterion, Comment};
		}

		//-------------------------------------------------------------------------------------------
		public override CommOp.Data.BaseData Copy() 
		{ 
			return Clone();
		}

		//-------------------------------------------------------------------------------------------
		private DateTime LastCheckTime = DateTime.MinValue;
		
	}


	//=============================================================================================
	/// <summary>
	/// XKeysRule 클래스 
	/// </summary>
	public class XKeysRule : BaseRule
	{
		//-----------------------------------------------------------------------------------------
		[XmlElement(typeof(XKeysCriterion))]
		public NCriterion Criterion;
		/// <summary>
		/// The transition actions fire on a state change; CloseAction and OpenAction fire while the
		/// state holds, subject to the intervals below.
		/// </summary>
		public ActionBase CloseAction, OpenAction, CloseToOpenAction, OpenToCloseAction;
		/// <summary>
		/// Minimum seconds between two CloseActions, and in the next field between two OpenActions.
		/// </summary>
		public int CloseInterval = 5;	 //초
		public int OpenInterval = 5;	 //초
		private DateTime mLastPushActionTime = DateTime.MinValue;
		private DateTime mLastReleaseActionTime = DateTime.MinValue;

		//-------------------------------------------------------------------------------------------
		/// <summary>
		/// 복제 복사본 리턴
		/// </summary>
		/// <returns></returns>
		public override BaseRule Clone()
		{
			XKeysRule p = new XKeysRule();

			if( this.Criterion != null )
				p.Criterion = this.Criterion.Clone();

			if( this.CloseAction != null )
				p.CloseAction = this.CloseAction.Clone();

			if( this.OpenAction != null )
				p.OpenAction = this.OpenAction.Clone();

			if( this.CloseToOpenAction != null )
				p.CloseToOpenAction = this.CloseToOpenAction.Clone();

			if( this.OpenToCloseAction != null )
				p.OpenToCloseAction = this.OpenToCloseAction.Clone();

			p.Name = this.Name;
			p.Comment = this.Comment;

			p.CloseInterval = this.CloseInterval;
			p.OpenInterval = this.OpenInterval;
			p.CheckInterval = this.CheckInterval;
			p.Enabled = this.Enabled;

			return p;
		}

		//-------------------------------------------------------------------------------------------
		public ActionBase[] MatchOnScanContactClosure(ObjectID device, IndicatorInfoGroups groups)
		{
			if( this.Criterion == null ) return null;
			XKeysCriterion criterion = (XKeysCriterion)Criterion;

			// Scans from other devices are ignored, so state is tracked per configured device
			// only.
			if( !criterion.DeviceID.Equals(device) ) return null;

			ArrayList ar = new ArrayList();
	
			bool chk = criterion.Match( device, groups );

			// On the first scan the previous value is seeded with the current one, so no
			// transition action fires at startup.
			if( LastCheckTime == DateTime.MinValue )
				this.mPreviousValue = chk;
			
			// A true match counts as closed, so false→true adds OpenToCloseAction and true→false
			// adds CloseToOpenAction.
			if ( chk && !mPreviousValue ) //open to close
			{
				AddAction(ar, this.OpenToCloseAction);
			}
			else if ( !chk && mPreviousValue  ) //closed to open
			{
				AddAction(ar, this.CloseToOpenAction);
			}
			DateTime cur = DateTime.Now;

			// The level step runs when more than CheckInterval seconds have passed or the state
			// just changed. With CheckInterval 1 and scans every 0.5 s in a steady state, scans at
			// 0.5 and 1.0 s are skipped and the one at 1.5 s runs.
			if (  ( Math.Abs( ( cur - LastCheckTime ).TotalSeconds ) > this.CheckInterval || mPreviousValue != chk ) ) //check interval을 주기별로 한번씩만 실행
			{
				LastCheckTime = DateTime.Now;

				if (chk)
				{
					AddTrueAction(ar, cur);
				}
				else
				{
					AddFalseAction(ar, cur);
				}
			}


			mPreviousValue = chk;

			if( ar.Count == 0 )
				return null;

			return (ActionBase[]) ar.ToArray( typeof(ActionBase) );
		}
		
		//-------------------------------------------------------------------------------------------
		private ArrayList AddAction(ArrayList ar, ActionBase act)
		{
			
			if( act != null )
				ar.Add( act );

			return ar;
		}

		/// <summary>
		/// CloseAction is added at most once per CloseInterval seconds. Resetting the release time
		/// lets the next open state fire OpenAction right away. The push time starts at MinValue,
		/// so the first closed check always fires.
		/// </summary>
		private ArrayList AddTrueAction(ArrayList ar, DateTime curTime)
		{
			
			if( CloseAction == null )
				return ar;

			if( (Math.Abs((curTime - mLastPushActionTime).TotalSeconds) ) >= CloseInterval )
			{
					ar.Add( CloseAction );

				mLastPushActionTime = curTime;
				mLastReleaseActionTime = DateTime.MinValue;
				
			}

			return ar;
		}
		
		/// <summary>
		/// This mirrors AddTrueAction for the open state, using OpenInterval and resetting the push
		/// time.
		/// </summary>
		private ArrayList AddFalseAction(ArrayList ar, DateTime curTime)
		{
			
			if( OpenAction == null )
				return ar;

			if( (Math.Abs((curTime - mLastReleaseActionTime).TotalSeconds) ) >= OpenInterval )
			{
					ar.Add( OpenAction );

				mLastReleaseActionTime = curTime;
				mLastPushActionTime = DateTime.MinValue;
			}

			return ar;
		}

		
		//-------------------------------------------------------------------------------------------
		public override string [] GetItemStrings()
		{
			string criterion = "None";
			if( Criterion != null ) criterion = Criterion.GetDescription();
			
			string disable = (Enabled) ? " " : "";

			return new string[]{disable, Name, "X-keys Button Rule", criterion, Comment};
		}

		//-------------------------------------------------------------------------------------------
		public override CommOp.Data.BaseData Copy() 
		{ 
			return Clone();
		}

		//-------------------------------------------------------------------------------------------
		public int CheckInterval = 1;

		private bool mPreviousValue = false;

		private DateTime LastCheckTime = DateTime.MinValue;
	}
	
	//=============================================================================================
	/// <summary>
	/// AutomationInfo 는 프로젝트의 Automation 정보를 보관하고 있는 클래스이다.
	/// </summary>
	public class AutomationInfo : ICloneable
	{
		//-----------------------------------------------------------------------------------------

		[XmlElement(typeof(ContactClosureRule))]
		[XmlElement(typeof(ADRule))]
		[XmlElement(typeof(TimePointRule))]
		[XmlElement(typeof(ScheduleRule))]
		[XmlElement(typeof(DaldeTix.Automation.ConditionRule))]
		[XmlElement(typeof(PushNotificationRule))]
		[XmlElement(typeof(KeyfobRule))]
		[XmlElement(typeof(SystemEventRule))]
		[XmlElement(typeof(XKeysRule))]
		[XmlElement(typeof(HttpRequestRule))]
		public ArrayList Rules
		{
			get { return mRules; }
			set { mRules = value; }
		}

		//-------------------------------------------------------------------------------------------
		public object Clone() 
		{ 
			AutomationInfo newOne = new AutomationInfo();

			// The copy always gets a fresh list, even when the source list is null. Each element
			// must derive from CommOp.Data.BaseData, or the cast throws; for the two rules above,
			// Copy delegates to Clone.
			newOne.mRules = new ArrayList();
			if( this.mRules != null )
				for( int i = 0 ; i < this.mRules.Count ; i++ )
					newOne.mRules.Add( ((CommOp.Data.BaseData)this.mRules[i]).Copy() );
			
			return newOne;
		}

		//-----------------------------------------------------------------------------------------
		private ArrayList mRules = new ArrayList();
	}
}
