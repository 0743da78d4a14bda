/*
 * Marked Serializable but declares no fields, so instances carry no data.
 */
using System;

namespace MireRio.DataContracts.StorageServices
{
    [Serializable]
    public class FileObject
    {
    }
}
