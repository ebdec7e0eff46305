/*
 * Exception carrying an Error object, exposed through a property that only its constructor sets.
 */
using System;
using SolnoLor.Entities;

namespace SolnoLor.ContentProviders.Exceptions
{
    class InnProcessException : Exception
    {
        public Error Error { get; private set; }

        public InnProcessException(Error error)
        {
            this.Error = error;
        }
    }
}
