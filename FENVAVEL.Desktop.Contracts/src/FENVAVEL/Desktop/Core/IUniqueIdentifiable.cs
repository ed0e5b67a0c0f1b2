/*
 * Gives a model a Guid identity, exposed through a read-only Id.
 */
using System;

namespace FENVAVEL.Desktop.Core
{
    public interface IUniqueIdentifiable
    {
        Guid Id { get; }
    }
}
