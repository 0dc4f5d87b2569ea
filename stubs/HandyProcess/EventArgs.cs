// Stand-in for the maker's device library: event argument types of the reader, PLC and sorting process.
using System;

namespace HandyProcess
{
    public class ErrorMessagedEventArgs : EventArgs
    {
        public ErrorMessagedEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; set; }
        public Exception Exception { get; set; }

        public override string ToString()
        {
            return Message + (Exception == null ? "" : ":" + Exception.Message);
        }
    }

    public class DataCheckSortEventArgs<T> : EventArgs
    {
        public DataCheckSortEventArgs(int index, T value)
        {
            Index = index;
            Value = value;
        }

        public int Index { get; set; }
        public T Value { get; set; }
        public bool Result { get; set; }
        public string Message { get; set; }
    }

    public class DataGroupShowEventArgs<T> : EventArgs
    {
        public DataGroupShowEventArgs(int index, T value, int group)
        {
            Index = index;
            Value = value;
            Group = group;
        }

        public int Index { get; set; }
        public T Value { get; set; }
        public int Group { get; set; }
    }

    public class DataGroupBindingEventArgs<T> : EventArgs
    {
        public DataGroupBindingEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
