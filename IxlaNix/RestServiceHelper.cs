/*
 * Converts service data contracts into local models and builds the PostData envelope for REST
 * calls. The mappers always return a list, never null. CreatePostData reads the saved credentials
 * through AccountService on every call, so it uses whatever SaveCredentials last stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MireRio.DataContracts;
using IxlaNix.Models;
using IxlaNix.RestModels;

namespace IxlaNix
{
    /// <summary>
    /// Build collections for passing to the rest services
    /// </summary>
    public class RestServiceHelper
    {
        /// <summary>
        /// Map Data Contracts Employee to a Local Employee
        /// </summary>
        /// <param name="employeeList">Data Contracts Employee</param>
        /// <returns>Local Employee List</returns>
        public static List<EmployeeLocal> MapToEmployeeList(List<Employee> employeeList)
        {
            var employeeListLocal = new List<EmployeeLocal>();

            // A null or empty input gives an empty list, so callers can enumerate the result
            // directly.
            if (employeeList == null || employeeList.Count == 0)
            {
                return employeeListLocal;
            }

            foreach (var employee in employeeList)
            {
                // Each employee must have a non-null WorkArea, or reading its Code throws here.
                // The service Description is stored as the local PreferredName, and the input
                // order is kept.
                var employeeLocal = new EmployeeLocal()
                {
                    ID = employee.ID,
                    Code = employee.Code,
                    PreferredName = employee.Description,
                    WorkAreaCode = employee.WorkArea.Code,
                    WorkAreaDescription = employee.WorkArea.Description
                };

                employeeListLocal.Add(employeeLocal);
            }

            return employeeListLocal;
        }

        /// <summary>
        /// Map Data Contracts WorkArea to a Local WorkArea
        /// </summary>
        /// <param name="workAreaList">Data Contracts WorkArea</param>
        /// <returns>Local WorkArea List</returns>
        public static List<WorkAreaLocal> MapToWorkAreaList(List<WorkArea> workAreaList)
        {
            var workAreaListLocal = new List<WorkAreaLocal>();

            // Same null-or-empty rule as the employee mapper: the result is an empty list, not
            // null.
            if (workAreaList == null || workAreaList.Count == 0)
            {
                return workAreaListLocal;
            }

            foreach (var workArea in workAreaList)
            {
                var wLocal = new WorkAreaLocal()
                {
                    Code = workArea.Code,
                    Description = workArea.Description
                };

                workAreaListLocal.Add(wLocal);
            }

            return workAreaListLocal;
        }

        public static async Task<PostData> CreatePostData()
        {
            // If no account is saved, this returns a SecurityLocal whose strings are empty, so the
            // credentials below are sent as empty strings.
            var security = await AccountService.RetrieveCredentials();

            // Login is always "Employee", whatever was saved.
            var creds = new MireRioCredentials()
            {
                Subdomain = security.Subdomain,
                Username = security.Username,
                Password = security.Password,
                PasswordToken = security.PasswordToken,
                Login = "Employee"
            };

            // SessionInfo is read from the shared Globals at call time, and Request is a fixed
            // value, independent of the saved Request setting.
            var postData = new PostData()
            {
                TFCredentials = creds,
                SessionInfo = Globals.SessionInfo,
                Request = "R-TFPunchClock",
            };

            return postData;
        }
    }
}
