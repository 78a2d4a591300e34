/*
 * Base for handling events received from a watchdog service. Create chooses a subclass by
 * component id. processEvent hands an event to goProcessEvent only when isEventTypeApplicable
 * accepts its type. goProcessEvent does nothing here, so subclasses override it.
 */
using System;
using lib.service;

namespace lib.util
{
    // Watch Dog Service 中收到事件時的處理。
    //繼承這個類再在界面上出現。
    public class WatchDogEventProcessor
    {
        protected NameValuePairs _remark;

        public static WatchDogEventProcessor Create(string a_component_id) {
            // An id matching none of the three client component ids returns null, so callers must
            // check the result. A null id throws on the Equals call.
            if (a_component_id.Equals(PelvodexMivotraWDClient.COMPONENT_ID)) 
				return new WatchDogEventProcessorPelvodexMivotra();
			else if (a_component_id.Equals(PelvodexTrustinfoWDClient.COMPONENT_ID))
                return new WatchDogEventProcessorPelvodexTrustinfo();
            else if (a_component_id.Equals(AttachmentWDClient.COMPONENT_ID))
                return new WatchDogEventProcessorFileGenerator();
			else
				return null;
        }

        #region "公共方法"

        public string Remark {
            get { return _remark.ToString(); }
            // The setter parses the text into the existing _remark with false as the second
            // argument; the getter returns its ToString.
            set { _remark.Parse(value, false); }
        }
		public void processEvent(string a_eventType, object a_obj, params object[] a_param)
		{
			if (isEventTypeApplicable(a_eventType)) {
				goProcessEvent(a_eventType, a_obj, a_param);
			}
		}
        /// <summary>
        /// Accepts every event type by default; subclasses narrow it to filter out events before
        /// goProcessEvent runs.
        /// </summary>
        public virtual bool isEventTypeApplicable(string a_eventType)
        {
            return true;
        }

        /// <summary>
        /// 實施事件處理。
        /// 
        /// 在繼承這個類時，必須根據事件類型，調用不同的函數！
        /// 例如XXX，可以實現一個名為processEventXXX的方法，
        /// 在調用goProcessEvent時，咭根據a_eventType參數的不同類型的parameter，調用指定的方法進行處理。
        /// 
        /// </summary>
		public virtual void goProcessEvent(string a_eventType, object a_obj, params object[] a_param)
		{
			// default to do nothing
		}

        #endregion
    }
}
