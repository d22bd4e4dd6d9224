using System.Collections.Generic;

namespace EllaLin.Platform.Core.BusinessEntities
{
    /// <summary>
    /// Generic Collection.
    /// </summary>
    public class GenericCollection<T> : List<T>
    {
    }
}
