using System;
using System.ComponentModel;
using System.Reflection;
using lib.ui.appform;

namespace lib.ui.collection
{
    /// <summary>
    /// Joins a view's handlers to its dataset control: the view's method
    /// "datasetControl_" + event name handles that event.
    /// </summary>
    public class ControlComponent : Component
    {
        public object Control;

        public ControlComponent(IContainer a_container)
        {
            a_container.Add(this);
        }

        public void registerEvent(UIDataSetControl a_control)
        {
            foreach (EventInfo _event in typeof(UIDataSetControl).GetEvents())
            {
                MethodInfo _handler = Control.GetType().GetMethod("datasetControl_" + _event.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (_handler != null)
                    _event.AddEventHandler(a_control, Delegate.CreateDelegate(_event.EventHandlerType, Control, _handler));
            }
        }
    }
}
