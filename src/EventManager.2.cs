public delegate void Event_CallBack(object _data = null);
