/*
 * Models notifications as a tree. A Notification holds questions and results, and each question
 * lists its target employees, answer choices, work areas and skills. Each result links one
 * question, one question-employee and one answer value by ID. Every list is left uninitialised,
 * and most members pin a DataMember name equal to the property name, so renaming such a property
 * keeps its wire name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    /// <summary>
    /// A bare answer choice with an ID and a value, without the Total that
    /// NotificationQuestionAnswerValue adds.
    /// </summary>
    [DataContract()]
    public class NotificationAnswerValue
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Value")] public string Value { get; set; }

    }

    /// <summary>
    /// EmployeeID is the employee's own number, distinct from this entry's ID. Complete reads false
    /// when not sent.
    /// </summary>
    [DataContract()]
    public class NotificationQuestionEmployee
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="EmployeeID")] public int EmployeeID { get; set; }
        [DataMember(Name="Description")] public string Description { get; set; }
        [DataMember(Name="Complete")] public bool Complete { get; set; }
    }

    /// <summary>
    /// The three ...ID members refer to a question, a question-employee entry and an answer value
    /// by number. The embedded answer value can be sent as well, and nothing here keeps it in step
    /// with NotificationQuestionAnswerValueID.
    /// </summary>
    [DataContract()]
    public class NotificationResult
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="NotificationQuestionID")] public int NotificationQuestionID { get; set; }
        [DataMember(Name="NotificationQuestionEmployeeID")] public int NotificationQuestionEmployeeID { get; set; }
        [DataMember(Name="NotificationQuestionAnswerValueID")] public int NotificationQuestionAnswerValueID { get; set; }
        /// <summary>
        /// This member has no explicit Name, so its wire name follows the property name and changes
        /// if the property is renamed.
        /// </summary>
        [DataMember()] public NotificationQuestionAnswerValue NotificationQuestionAnswerValue { get; set; }
        [DataMember(Name="Created")]public DateTime Created { get; set; }    
        [DataMember(Name="Comment")] public string Comment { get; set; }
    }

    [DataContract()]
    public class NotificationQuestionAnswerValue
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Value")] public string Value { get; set; }
        /// <summary>
        /// Total is an int that reads 0 when not sent; how it is counted is left to the sender.
        /// </summary>
        [DataMember(Name="Total")] public int Total { get; set; }
    }
    
    [DataContract()]
    public class NotificationQuestion
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Message")] public string Message { get; set; }
        [DataMember()] public List<NotificationQuestionEmployee> Employees { get; set; }
        [DataMember()] public List<NotificationQuestionAnswerValue> Answers { get; set; }
        [DataMember()] public List<WorkArea> WorkAreas { get; set; }
        [DataMember()] public List<Skill> Skills { get; set; }
        [DataMember(Name="Created")] public DateTime Created { get; set; }
    }

    [DataContract()]
    public class Notification
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Name")] public string Name { get; set; }
        [DataMember(Name="Description")] public string Description { get; set; }
        /// <summary>
        /// Closed is nullable, so a notification without a close time is sent as null. Created
        /// always has a value, DateTime.MinValue if never set.
        /// </summary>
        [DataMember(Name="Closed")] public DateTime? Closed { get; set; }
        [DataMember(Name="Created")] public DateTime Created { get; set; }
        [DataMember(Name="CreatedByEmployeeID")] public int CreatedByEmployeeID { get; set; }
        [DataMember()] public List<NotificationQuestion> Questions { get; set; }
        [DataMember()] public List<NotificationResult> Results { get; set; }
    }
}
