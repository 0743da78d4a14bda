/*
 * Moves job-costing setup between the REST service and the local database. SaveJobMatrixData
 * either clears the stored matrix when job costing is off, or downloads the matrix and replaces
 * the stored header and rows in one transaction. GetHeader reads the stored header back as a
 * settings object. Both go through App.Database, so GetHeader reflects the last successful save.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MireRio.DataContracts;
using IxlaNix.RestModels;

namespace IxlaNix
{
    public class JobCostingHelper
    {
        /// <summary>
        /// Copies only the list, name and ignore-generic fields; the quantity, flag and comment
        /// names saved with the header are not carried over. It expects a header to be stored: with
        /// none, JobMatrixHeader_GetItemAsync returns null and the first property read throws.
        /// </summary>
        public async Task<JobMatrixDatabaseHeaderItemSettings> GetHeader()
        {
            var dbHeader = await App.Database.JobMatrixHeader_GetItemAsync();
            var retVal = new JobMatrixDatabaseHeaderItemSettings()
            {
                LastUpdated = dbHeader.LastUpdated,
                Level1List = dbHeader.Level1List,
                Level2List = dbHeader.Level2List,
                Level3List = dbHeader.Level3List,
                Level4List = dbHeader.Level4List,
                Level1Name = dbHeader.Level1Name,
                Level2Name = dbHeader.Level2Name,
                Level3Name = dbHeader.Level3Name,
                Level4Name = dbHeader.Level4Name,
                IgnoreGeneric = dbHeader.IgnoreGeneric
            };

            return retVal;
        }

        /// <summary>
        /// Gets the job matrix data
        /// </summary>
        public async Task<bool> SaveJobMatrixData(
            bool enableJobCosting, bool showDialog)
        {
            // Any exception from the service call, the mapping or the database is caught and ends
            // in a false result. The finally block runs on every exit, including the early return
            // when job costing is off.
            try
            {
               
                // reset job matrix and don't go any further
                if (!enableJobCosting)
                {
                    // Reports true whatever the delete removed, since the aim is only an empty
                    // matrix.
                    await App.Database.JobMatrix_DeleteAllAsync();
                    return true;
                }

                if (showDialog)
                    DialogService.ShowLoading(Strings.GetCostingInfo);

                var postModel = new RestCallWrapperRequest
                {
                    postData = await RestServiceHelper.CreatePostData()
                };
                // The operation name selects the job-matrix list call on the service.
                var resp = await new RestService().ExecuteAsync(postModel, "GetJobMatrixList");

                // Without a successful log, nothing is written and the stored matrix stays as it
                // was. A level the server does not set up is left without a name.
                if (resp.GetJobMatrixListResult != null && resp.GetJobMatrixListResult.Log != null &&
                    resp.GetJobMatrixListResult.Log.Success)
                {
                    // scaffold database header item
                    var dbHeaderItem = new JobMatrixDatabaseHeaderItem()
                    {
                        LastUpdated = DateTime.Now,
                        IgnoreGeneric = resp.GetJobMatrixListResult.IgnoreGeneric,
                        Level1List = resp.GetJobMatrixListResult.Level1?.List,
                        Level2List = resp.GetJobMatrixListResult.Level2?.List,
                        Level3List = resp.GetJobMatrixListResult.Level3?.List,
                        Level4List = resp.GetJobMatrixListResult.Level4?.List,
                        Level1Name = resp.GetJobMatrixListResult.Level1?.Name, 
                        Level2Name = resp.GetJobMatrixListResult.Level2?.Name,
                        Level3Name = resp.GetJobMatrixListResult.Level3?.Name, 
                        Level4Name = resp.GetJobMatrixListResult.Level4?.Name,
                        Quantity1Name = resp.GetJobMatrixListResult.Quantity1?.Name, 
                        Quantity2Name = resp.GetJobMatrixListResult.Quantity2?.Name, 
                        Quantity3Name = resp.GetJobMatrixListResult.Quantity3?.Name, 
                        Quantity4Name = resp.GetJobMatrixListResult.Quantity4?.Name,
                        Flag1Name = resp.GetJobMatrixListResult.Flag1?.Name, 
                        Flag2Name = resp.GetJobMatrixListResult.Flag2?.Name, 
                        Flag3Name = resp.GetJobMatrixListResult.Flag3?.Name, 
                        Flag4Name = resp.GetJobMatrixListResult.Flag4?.Name,
                        Comment1Name = resp.GetJobMatrixListResult.Comment1?.Name, 
                        Comment2Name = resp.GetJobMatrixListResult.Comment2?.Name, 
                        Comment3Name = resp.GetJobMatrixListResult.Comment3?.Name, 
                        Comment4Name = resp.GetJobMatrixListResult.Comment4?.Name
                    };

                    // scaffold job matrix items
                    var itemsList = new List<JobMatrixDatabaseItem>();
                    // Each item's Employee and Level1 to Level4 objects are read without null
                    // checks; if one is missing, the throw lands in the catch, nothing is saved
                    // and false is returned.
                    foreach (var jobMatrixItem in resp.GetJobMatrixListResult.JobMatrices)
                    {
                        // A missing start date becomes DateTime.MinValue and a missing termination
                        // date DateTime.MaxValue, both without time. Such a row passes every
                        // "today between start and terminated" check in ClockDatabase. Example:
                        // start 2 days ago and no end date means the row stays active
                        // indefinitely.
                        var jobMatrixDbItem = new JobMatrixDatabaseItem()
                        {
                            EmployeeCode = jobMatrixItem.Employee.Code,
                            Level1Code = jobMatrixItem.Level1.Code,
                            Level1Description = jobMatrixItem.Level1.Description,
                            Level2Code = jobMatrixItem.Level2.Code,
                            Level2Description = jobMatrixItem.Level2.Description,
                            Level3Code = jobMatrixItem.Level3.Code,
                            Level3Description = jobMatrixItem.Level3.Description,
                            Level4Code = jobMatrixItem.Level4.Code,
                            Level4Description = jobMatrixItem.Level4.Description,
                            StartDate = jobMatrixItem.StartDate?.Date ?? DateTime.MinValue.Date,
                            TerminatedDate = jobMatrixItem.TerminatedDate?.Date ?? DateTime.MaxValue.Date,
                            ShowEndQuantity1 = jobMatrixItem.ShowEndQuantity1,
                            ShowEndQuantity2 = jobMatrixItem.ShowEndQuantity2,
                            ShowEndQuantity3 = jobMatrixItem.ShowEndQuantity3,
                            ShowEndQuantity4 = jobMatrixItem.ShowEndQuantity4,
                            ShowEndFlag1 = jobMatrixItem.ShowEndFlag1,
                            ShowEndFlag2 = jobMatrixItem.ShowEndFlag2,
                            ShowEndFlag3 = jobMatrixItem.ShowEndFlag3,
                            ShowEndFlag4 = jobMatrixItem.ShowEndFlag4,
                            ShowEndComment1 = jobMatrixItem.ShowEndComment1,
                            ShowEndComment2 = jobMatrixItem.ShowEndComment2,
                            ShowEndComment3 = jobMatrixItem.ShowEndComment3,
                            ShowEndComment4 = jobMatrixItem.ShowEndComment4
                        };
                        itemsList.Add(jobMatrixDbItem);
                    }

                    // True only if the header and every row were written, as counted inside the
                    // transaction.
                    var success = await App.Database.JobMatrix_SaveAllTransaction(dbHeaderItem, itemsList);
                    return success;
                }
            }
            catch (Exception)
            { }
            finally
            {
                if (showDialog)
                    DialogService.HideLoading();
            }

            // Reached when the response has no successful log or when an exception was caught.
            return false;
        }
    }
}
