/*
 * A data holder whose constructor starts PreviousSelectedCodes as an empty list, so readers can
 * enumerate it without a null check.
 */
using System.Collections.Generic;

namespace IxlaNix
{
    public class MessengingCenterData
    {
        public MessengingCenterData()
        {
            PreviousSelectedCodes = new List<ListViewModel>();
        }

        public List<ListViewModel> PreviousSelectedCodes { get; set; }
        public string Message { get; set; }
        public string ErrorMessage { get; set; }
        public int? SelectedPreviousCode { get; set; }
    }
}
