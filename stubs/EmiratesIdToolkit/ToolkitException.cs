// Stand-in for the Emirates ID Toolkit SDK's exception, written from this program's calls.
using System;

namespace AE.EmiratesId.IdCard.DataModels.Exceptions
{
    public class ToolkitException : Exception
    {
        public ToolkitException(string message) : base(message)
        {
        }
    }
}
