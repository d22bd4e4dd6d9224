/*
 * Makes a generic list class that other types can derive from.
 */
using System.Collections.Generic;

namespace EllaLin.Platform.Core.BusinessEntities
{
    public class GenericCollection<T> : List<T>
    { 
    }
}
