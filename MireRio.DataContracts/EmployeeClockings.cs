/*
 * Declares the WCF data contracts for an employee's recorded clockings. An EmployeeClockings
 * period from StartDate to EndDate holds days, and each day holds its swipes and a ColourInfo.
 * PunchClock pairs a date with a time text, ActionInfo bundles per-action flags and titles, and
 * Item is a plain key/value pair. No list member here is initialised, so each stays null until a
 * caller or the serializer assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class PunchClock
    {
        [DataMember()] public DateTime Date { get; set; }
        /// <summary>
        /// Time is kept as a string rather than a TimeSpan, so whatever format the sender writes
        /// passes through unparsed.
        /// </summary>
        [DataMember()] public string Time { get; set; }
    }

    [DataContract()]
    public class EmployeeClockings
    {
        [DataMember()] public int ID { get; set; }
        /// <summary>
        /// Nothing in this contract ties EndDate to StartDate or keeps each day's Date inside the
        /// range; any such rule rests with the code that fills it.
        /// </summary>
        [DataMember()] public DateTime StartDate { get; set; }
        [DataMember()] public DateTime EndDate { get; set; }
        [DataMember()] public List<EmployeeClockingsDay> Days { get; set; }
        [DataMember()] public Employee Employee { get; set; }
    }

    [DataContract()]
    public class EmployeeClockingsDay
    {
        [DataMember()] public int ID { get; set; }
        /// <summary>
        /// Text is a free label for the day, carried separately from Date.
        /// </summary>
        [DataMember()] public string Text { get; set; }
        [DataMember()] public DateTime Date { get; set; }
        [DataMember()] public List<EmployeeClockingsSwipe> Swipes { get; set; }
        [DataMember()] public ColourInfo ColourInfo { get; set; }
    }

    [DataContract()]
    public class EmployeeClockingsSwipe
    {
        /// <summary>
        /// Like PunchClock.Time, this Time is plain text. The two labels and Details are also
        /// strings, with no format imposed by the contract.
        /// </summary>
        [DataMember()] public string Time { get; set; }
        [DataMember()] public string ImportLabel { get; set; }
        [DataMember()] public string ExportLabel { get; set; }
        [DataMember()] public string Details { get; set; }
    }

    [DataContract()]
    public class ColourInfo
    {
        [DataMember()] public int ID { get; set; }
        [DataMember()] public string Description { get; set; }
        /// <summary>
        /// Value is text with no format enforced here; Description is the readable name that
        /// travels with it.
        /// </summary>
        [DataMember()] public string Value { get; set; }
    }

    /// <summary>
    /// Covers six actions (Create, Approve, Decline, Submit, Unsubmit, Withdraw), each with
    /// ShowCommentFor, CommentRequiredFor, PromptFor and TitleFor members. The Can flags add
    /// Upload, Delete and Edit, which have no comment, prompt or title members.
    /// </summary>
    [DataContract()]
    public class ActionInfo
    {
        /// <summary>
        /// The ShowCommentFor flags are nullable, so a receiver can tell null apart from false.
        /// Every other flag here reads false when it is not sent.
        /// </summary>
        [DataMember()] public bool? ShowCommentForCreate { get; set; }
        [DataMember()] public bool? ShowCommentForApprove { get; set; }
        [DataMember()] public bool? ShowCommentForDecline { get; set; }
        [DataMember()] public bool? ShowCommentForSubmit { get; set; }
        [DataMember()] public bool? ShowCommentForUnsubmit { get; set; }
        [DataMember()] public bool? ShowCommentForWithdraw { get; set; }
        [DataMember()] public bool CanUpload { get; set; }
        [DataMember()] public bool CanCreate { get; set; }
        [DataMember()] public bool CanApprove { get; set; }
        [DataMember()] public bool CanDecline { get; set; }
        [DataMember()] public bool CanDelete { get; set; }
        [DataMember()] public bool CanEdit { get; set; }
        [DataMember()] public bool CanSubmit { get; set; }
        [DataMember()] public bool CanUnsubmit { get; set; }
        [DataMember()] public bool CanWithdraw { get; set; }
        [DataMember()] public bool CommentRequiredForCreate { get; set; }
        [DataMember()] public bool CommentRequiredForApprove { get; set; }
        [DataMember()] public bool CommentRequiredForDecline { get; set; }
        [DataMember()] public bool CommentRequiredForSubmit { get; set; }
        [DataMember()] public bool CommentRequiredForUnsubmit { get; set; }
        [DataMember()] public bool CommentRequiredForWithdraw { get; set; }
        [DataMember()] public bool PromptForCreate { get; set; }
        [DataMember()] public bool PromptForApprove { get; set; }
        [DataMember()] public bool PromptForDecline { get; set; }
        [DataMember()] public bool PromptForSubmit { get; set; }
        [DataMember()] public bool PromptForUnsubmit { get; set; }
        [DataMember()] public bool PromptForWithdraw { get; set; }
        /// <summary>
        /// Each title is null when not sent.
        /// </summary>
        [DataMember()] public string TitleForCreate { get; set; }
        [DataMember()] public string TitleForApprove { get; set; }
        [DataMember()] public string TitleForDecline { get; set; }
        [DataMember()] public string TitleForSubmit { get; set; }
        [DataMember()] public string TitleForUnsubmit { get; set; }
        [DataMember()] public string TitleForWithdraw { get; set; }
    }

    /// <summary>
    /// A string key/value pair. Nothing here keeps keys unique when several Items travel in one
    /// list.
    /// </summary>
    [DataContract()]
    public class Item
    {
        [DataMember()] public string Key { get; set; }
        [DataMember()] public string Value { get; set; }
    }
}
