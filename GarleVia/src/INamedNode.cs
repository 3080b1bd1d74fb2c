/*
 * Named item whose Nodes yields further INamedNode items, so implementations can form trees.
 */
using System;
using System.Collections.Generic;

namespace GarleVia
{
    public interface INamedNode
    {
        Guid Id { get; }

        string Name { get; }

        IEnumerable<INamedNode> Nodes { get; }
    }
}
