/*
 * Builds a printable parameter report for one device function as an asynchronous job. Execute
 * loads an XML report definition from the AppData/Report folder beside the executing assembly and
 * picks the Print entry whose ID equals the function call ID. It then walks that entry's groups
 * and items in order. For each named item, ReadParameterValue reads the value through the FDI
 * service and, from inside that read's callback, calls the label, description, enumeration, range
 * and unit readers, each blocking until its own read completes. The job ends by completing the
 * base class's async result with the built document, an empty one, or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;

using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTM.Common.JobManager;
using uDTM.DataTypes;
using uDTM.DataTypes.Extensions;

using uFDI.Infrastructure.DeviceAccess;
using uFDI.Infrastructure.Datatypes;

using uFdiDtm.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DeviceBO.Interfaces;

namespace DTMFEW530FEx630PA.Bo.DTMBO.Jobs
{
    /// <summary>
    /// Turns one print definition into a tree of DocumentVariables: a root named after the print,
    /// one child per print group, and one DocumentVariable per named print item, each filled from
    /// device reads.
    /// </summary>
    public class JobPrintParameters : Job
    {
        private ProgressCallback _ProgressCallback;
        private AbortCallback _AbortCallback;
        private IFdiService _ServiceClientProxy;
        /// <summary>
        /// Device instance identifier passed unchanged to every BeginRead call in this class.
        /// </summary>
        private string _InstanceId;
        private ILogger _Logger;
        private string _ApplicationDomain = string.Empty;
        /// <summary>
        /// Matched against Print.ID in the report XML to choose which print to build, and quoted in
        /// the error log messages.
        /// </summary>
        private int _FuncCallId;
        /// <summary>
        /// Offline selects the offline edit context and offline node specifiers; every other mode
        /// reads online.
        /// </summary>
        private OperationMode _OperationMode;

        public JobPrintParameters(IJobManager jobManager, string instanceId, int funcCallId, IFdiService serviceClientProxy, OperationMode operationMode, ILogger logger, ProgressCallback progressCallback, AbortCallback abortCallback, ErrorCallback errorCallback) : base(jobManager)
        {
            _InstanceId = instanceId;
            _FuncCallId = funcCallId;
            _ServiceClientProxy = serviceClientProxy;
            _OperationMode = operationMode;
            _ProgressCallback = progressCallback;
            _AbortCallback = abortCallback;
            _Logger = logger;
        }

        /// <summary>
        /// Completes _AsyncResult on every path. It completes with the empty DocumentVariables when
        /// the Report folder is missing or empty, or has no matching .xml file. It completes with
        /// null when the print ID is not found, its PrintGroup is null, or it holds no items.
        /// Otherwise it completes with the filled document.
        /// </summary>
        protected override void Execute()
        {
            DocumentVariables documentVariables = new DocumentVariables();
            string[] packages;
            string xmlFilePath = string.Empty;
            // Report definitions and the device icon are located relative to the folder of the
            // executing assembly, not the current working directory.
            string exeFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (Directory.Exists(Path.Combine(exeFilePath, "AppData", "Report")))
            {
                // Only files directly inside the Report folder are listed; subfolders are not
                // searched.
                packages = Directory.GetFiles(Path.Combine(exeFilePath, "AppData", "Report"));
            }
            else
            {
                (_AsyncResult as AsyncOperation<object>).Complete(documentVariables);
                return;
            }

            if (packages.Count() != 0)
            {
                // Only the first file with a lower-case ".xml" extension is used, because Equals
                // is case-sensitive. If no such file exists, execution falls through and the
                // operation completes with the empty document below.
                xmlFilePath = packages.Where(package => Path.GetExtension(package).Equals(".xml")).FirstOrDefault();
                // FirstOrDefault yields null when no lower-case .xml file exists, which skips to
                // the final completion with the empty document.
                if (!String.IsNullOrEmpty(xmlFilePath))
                {
                    XmlSerializer reportSerializer = new XmlSerializer(typeof(uFdiDtm.DeviceBO.Common.Report));
                    TextReader reader = new StreamReader(xmlFilePath);
                    uFdiDtm.DeviceBO.Common.Report report = reportSerializer.Deserialize(reader) as uFdiDtm.DeviceBO.Common.Report;
                    // The reader is closed right after deserialization, before any device reads
                    // start, so the file is not held open during the job.
                    reader.Close();

                    // When several Print entries share the ID, the first in document order is
                    // used.
                    uFdiDtm.DeviceBO.Common.Print printReport = (report.Print.ToList().Where(P => P.ID == _FuncCallId)).FirstOrDefault();
                    if (printReport == null || printReport.PrintGroup == null)
                    {
                        _Logger.Error(string.Format("JobPrintParameters:Execute:Unable to find the print definition for function ID {0}", _FuncCallId.ToString()));
                        (_AsyncResult as AsyncOperation<object>).Complete(null);
                        return;
                    }

                    // The root carries the print's label; group labels become the names of its
                    // children below.
                    documentVariables.Name = printReport.Label;

                    // numOfItem counts items read so far and numOfPrintItems is the progress
                    // denominator; ReadParameterValue advances both through its ref parameters.
                    int numOfItem = 0;
                    int numOfPrintItems = 0;

                    // This first pass only counts items across all groups, including unnamed ones.
                    // A print whose items all lack names therefore passes the zero check and
                    // yields groups with empty variable lists.
                    List<uFdiDtm.DeviceBO.Common.PrintItem> printItems = new List<uFdiDtm.DeviceBO.Common.PrintItem>();
                    foreach (uFdiDtm.DeviceBO.Common.PrintGroup grp in printReport.PrintGroup)
                    {
                        foreach (uFdiDtm.DeviceBO.Common.PrintItem item in grp.PrintItem)
                        {
                            printItems.Add(item);
                        }
                    }
                    // The total is the sum over all groups, e.g. two groups of 3 and 2 items give
                    // 5, so progress spans the whole print rather than each group.
                    numOfPrintItems = printItems.Count;
                    if (numOfPrintItems == 0)
                    {
                        _Logger.Error(string.Format("JobPrintParameters:Execute:No Print Items available in the Print {0}", _FuncCallId.ToString()));
                        (_AsyncResult as AsyncOperation<object>).Complete(null);
                        return;
                    }

                    documentVariables.ChildDocumentVariables = new List<DocumentVariables>();
                    documentVariables.GraphicReference = new List<GraphicReference>()
                    {
                        new GraphicReference
                        {
                            // One icon path is attached to the root only; the file's existence is
                            // not checked here.
                            Path = Path.Combine(exeFilePath, "Package", "Resources", "Device.ico")
                        }
                    };

                    foreach (uFdiDtm.DeviceBO.Common.PrintGroup grp in printReport.PrintGroup)
                    {
                        // One child per group, created in report order, even when every item in
                        // the group is skipped.
                        DocumentVariables docVar = new DocumentVariables();
                        docVar.Name = grp.Label;
                        docVar.DocumentVariable = new List<DocumentVariable>();
                        foreach (uFdiDtm.DeviceBO.Common.PrintItem item in grp.PrintItem)
                        {
                            DocumentVariable documentVariable = new DocumentVariable();
                            // Unnamed items are skipped and removed from the progress denominator,
                            // so later percentages still reach 100. Example: with four items where
                            // the second has no name, the first reports 1/4 = 25%. The skip lowers
                            // the total to 3, then the third and fourth report 2/3 = 66%
                            // (truncated) and 3/3 = 100%.
                            if (item.Name == null)
                            {
                                numOfPrintItems--;
                                continue;
                            }

                            // Same rule as isOnline in ReadParameterValue: only Offline picks the
                            // offline parameter set.
                            EditContextReference editContexRef = _OperationMode == OperationMode.Offline ? EditContextReference.OfflineParameters : EditContextReference.OnlineParameters;

                            // Blocks until this item's value and all its attributes are read and
                            // the advanced counters are written back, so items are processed
                            // strictly one after another. A failed read still adds the variable on
                            // the next line, with whatever fields were set before the failure.
                            ReadParameterValue(item.Name, documentVariable, editContexRef, ref numOfItem, ref numOfPrintItems);

                            docVar.DocumentVariable.Add(documentVariable);
                        }
                        documentVariables.ChildDocumentVariables.Add(docVar);
                    }
                    (_AsyncResult as AsyncOperation<object>).Complete(documentVariables);
                    return;
                }
            }
            {
                (_AsyncResult as AsyncOperation<object>).Complete(documentVariables);
            }
        }

        /// <summary>
        /// This method reads the value of one parameter and fills the document variable with it,
        /// then reads label, description, enumeration, range and unit, each awaited. It advances
        /// the shared progress counters as it goes.
        /// </summary>
        private void ReadParameterValue(string name, DocumentVariable documentVariable, EditContextReference editContexRef, ref int numOfItems, ref int printItemcount)
        {
            // Lambdas cannot capture ref parameters, so the counters are copied into locals that
            // the callback updates and that are written back at the end.
            int numOfItem = numOfItems;
            int numOfPrintItems = printItemcount;
            // Node specifiers in this read and in every nested attribute read use this flag, which
            // follows the same Offline rule as the edit context.
            bool isOnline = _OperationMode == OperationMode.Offline ? false : true;
            // Read value of the parameter by its name
            uDTMList<ReadSpecifier> readSpecifiers = new uDTMList<ReadSpecifier>();
            // A single specifier requesting the Value attribute, so the result list is expected to
            // hold one entry.
            readSpecifiers.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Value));

            DispatcherFrame dispatcherFrame = new DispatcherFrame();

            // The callback does the rest of the per-item work, including the five nested attribute
            // reads. Label, description, enumeration, range and unit are therefore fetched only
            // when the value read returned a usable result list.
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Progress advances before the result is checked, so a failed or cancelled
                    // read still counts. Float division avoids integer division to 0, and the
                    // short cast truncates, e.g. item 1 of 3 gives 33.
                    short percentage = (short)(++numOfItem / (float)numOfPrintItems * 100f);
                    _ProgressCallback(new ProgressInfo(percentage));
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        // A cancelled read throws here and lands in the catch, which logs it and
                        // ends the frame; the item's fields stay unset.
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");
                        // Continue is cleared on this early exit too, so the caller waiting on the
                        // frame is released.
                        dispatcherFrame.Continue = false;
                        return;
                    }

                    uDTMList<ReadResult> itemValueResultCollection = response.ResponseData as uDTMList<ReadResult>;
                    if (itemValueResultCollection == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");
                        dispatcherFrame.Continue = false;
                        return;
                    }

                    // An item is marked Bad when any result in the collection has a bad status code
                    // (top bit set). Every other code counts as OK.
                    ReadResult badResult = itemValueResultCollection.Find(R => ((uint)R.StatusCode & 0x80000000) != 0);
                    if (badResult != null)
                        documentVariable.StatusFlag = StatusFlag.Bad;

                    else
                        documentVariable.StatusFlag = StatusFlag.OK;

                    // Name and Descriptor are reset to empty before their reads, so a failed or
                    // empty label or description read leaves an empty string.
                    documentVariable.Name = string.Empty;
                    ReadParameterLabel(name, editContexRef, documentVariable, isOnline);

                    documentVariable.Descriptor = string.Empty;
                    ReadParameterDescription(name, editContexRef, documentVariable, isOnline);

                    documentVariable.Display = string.Empty;
                    // Only the first result's value is shown. An empty result list throws here
                    // after the label and description are already set, and the catch ends the
                    // frame without enumeration, range or unit.
                    if (itemValueResultCollection[0].Value != null)
                    {
                        documentVariable.Display = itemValueResultCollection[0].Value.Value.ToString();
                    }

                    // Receives the raw display text to compare with enumerator indices, so this
                    // call must follow the Display assignment above.
                    ReadParameterEnumeration(name, editContexRef, documentVariable, documentVariable.Display, isOnline);

                    ReadParameterRange(name, editContexRef, documentVariable, isOnline);

                    ReadParameterUnit(name, editContexRef, documentVariable, isOnline);

                    // Clearing Continue here releases the waiting caller only after all nested
                    // attribute reads have returned.
                    dispatcherFrame.Continue = false;
                }
                catch (Exception ex)
                {
                    _Logger.Exception($"uFDIDTM::Read:Failed to read the request,  ExceptionOccured => {ex.Message}", ex);
                    response.IsErrorResponse = true;
                    // The inner exception's message is preferred when present, since it is usually
                    // the more specific one.
                    response.ResponseData = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                    dispatcherFrame.Continue = false;
                }
            }, null);

            // The caller waits on the read's handle first, and then pumps a nested dispatcher
            // frame until the callback sets Continue to false. Every exit path of the callback
            // clears Continue, so the frame always ends. Mono's PushFrame does not wake when
            // another thread clears Continue, so the callback's end is awaited first.
            asyncResult.AsyncWaitHandle.WaitOne();
            SpinWait.SpinUntil(() => !dispatcherFrame.Continue);
            Dispatcher.PushFrame(dispatcherFrame);

            // Written back only after the callback has finished, so Execute sees the increment
            // made for this item and any later denominator change.
            numOfItems = numOfItem;
            printItemcount = numOfPrintItems;
        }

        /// <summary>
        /// Reads the UnitRelationItem attribute. When it yields an EUInfo with a non-empty display
        /// name, Unit is set to an enumerator entry holding that name and the unit ID as its index;
        /// otherwise Unit is left untouched. The call blocks on readDone until the callback ends.
        /// </summary>
        private void ReadParameterUnit(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            uDTMList<ReadSpecifier> readSpecifiers = new uDTMList<ReadSpecifier>();
            readSpecifiers.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.UnitRelationItem));

            ManualResetEvent readDone = new ManualResetEvent(false);
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:ReadParameterUnit:Unable to load the ResponseData");
                        return;
                    }

                    uDTMList<ReadResult> readResults = response.ResponseData as uDTMList<ReadResult>;
                    if (readResults == null || readResults[0].Value == null || readResults[0].Value.Value == null)
                    {
                        return;
                    }

                    // A value that is not an EUInfo makes the cast null and this access throw; the
                    // catch logs it and no unit is set.
                    if (!string.IsNullOrEmpty((readResults[0].Value.Value as EUInfo).DisplayName.Text))
                    {
                        documentVariable.Unit = new Unit();
                        documentVariable.Unit.EnumeratorVariable = new EnumeratorVariable();
                        documentVariable.Unit.EnumeratorVariable.Variable = new FdtVariable();
                        documentVariable.Unit.EnumeratorVariable.Variable.EnumeratorEntry = new EnumeratorEntry();
                        documentVariable.Unit.EnumeratorVariable.Variable.EnumeratorEntry = new EnumeratorEntry()
                        {
                            Name = (readResults[0].Value.Value as EUInfo).DisplayName.Text,
                            Index = (uint)(readResults[0].Value.Value as EUInfo).UnitId
                        };
                    }
                }
                catch (Exception ex)
                {
                    _Logger.Exception("JobPrintParameters:ReadParameterUnit:", ex);
                }
                finally
                {
                    // Set in finally so the WaitOne below returns on every path, including early
                    // returns and exceptions.
                    readDone.Set();
                }
            }, null);
            readDone.WaitOne();
        }

        /// <summary>
        /// Replaces Display with an enumerator label when the raw value matches an entry's index.
        /// Example: display "2" and an EnumValue with index 2 labelled "Auto" make Display "Auto".
        /// Without a match the raw text stays.
        /// </summary>
        private void ReadParameterEnumeration(string name, EditContextReference editContexRef, DocumentVariable documentVariable, string display, bool isOnline)
        {
            uDTMList<ReadSpecifier> readSpecifiers = new uDTMList<ReadSpecifier>();
            readSpecifiers.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.EnumeratorValues));

            ManualResetEvent readDone = new ManualResetEvent(false);
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:ReadParameterEnumeration:Unable to load the ResponseData");
                        return;
                    }

                    uDTMList<ReadResult> readResults = response.ResponseData as uDTMList<ReadResult>;
                    if (readResults == null || readResults[0].Value == null || readResults[0].Value.Value == null)
                    {
                        return;
                    }

                    // A value that is not an ArrayValue<DataValue> makes the cast null and the
                    // loop throw; the catch logs it and Display keeps the raw text. The loop does
                    // not stop at a match, so a later matching entry overwrites an earlier one.
                    foreach (DataValue item in (readResults[0].Value as ArrayValue<DataValue>).Value)
                    {
                        if (item is EnumValue)
                        {
                            EnumValue value = item as EnumValue;
                            // An exact string comparison of the raw display text with the index's
                            // decimal text, e.g. "2" matches index 2 but "2.0" does not.
                            if (display.Equals(value.Value.Index.ToString()))
                            {
                                documentVariable.Display = value.Value.Label.Text;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _Logger.Exception($"JobPrintParameters:ReadParameterEnumeration: {ex.Message}", ex);
                }
                finally
                {
                    readDone.Set();
                }
            }, null);
            readDone.WaitOne();
        }

        /// <summary>
        /// Writes the Description attribute's text into Descriptor. Any failure, including an
        /// exception, is silent and leaves the empty string set by ReadParameterValue.
        /// </summary>
        private void ReadParameterDescription(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            uDTMList<ReadSpecifier> readSpecifiers2 = new uDTMList<ReadSpecifier>();
            readSpecifiers2.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Description));

            ManualResetEvent readDone = new ManualResetEvent(false);
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers2, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        return;
                    }

                    uDTMList<ReadResult> readResults = response.ResponseData as uDTMList<ReadResult>;
                    if (readResults == null || readResults[0].Value == null || readResults[0].Value.Value == null)
                    {
                        return;
                    }

                    documentVariable.Descriptor = readResults[0].Value.Value.ToString();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Signalled on every path so the blocking WaitOne below cannot hang on a
                    // swallowed exception.
                    readDone.Set();
                }
            }, null);
            readDone.WaitOne();
        }

        /// <summary>
        /// Writes the Label attribute's text into Name. Any failure, including an exception, is
        /// silent and leaves the empty string set by ReadParameterValue.
        /// </summary>
        private void ReadParameterLabel(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            uDTMList<ReadSpecifier> readSpecifiers1 = new uDTMList<ReadSpecifier>();
            readSpecifiers1.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Label));

            ManualResetEvent readDone = new ManualResetEvent(false);
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers1, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        return;
                    }

                    uDTMList<ReadResult> readResults = response.ResponseData as uDTMList<ReadResult>;
                    if (readResults == null || readResults[0].Value == null || readResults[0].Value.Value == null)
                    {
                        return;
                    }

                    documentVariable.Name = readResults[0].Value.Value.ToString();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Signalled on every path so the blocking WaitOne below cannot hang on a
                    // swallowed exception.
                    readDone.Set();
                }
            }, null);
            readDone.WaitOne();
        }

        /// <summary>
        /// Reads the ScalingItem attribute. When it returns an ArrayValue&lt;DataValue&gt; with a
        /// non-null array, the variable gets a Ranges list holding one Range with new lower and
        /// upper RangeType objects; otherwise Ranges is left untouched. Exceptions are swallowed.
        /// </summary>
        private void ReadParameterRange(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            uDTMList<ReadSpecifier> readSpecifiers1 = new uDTMList<ReadSpecifier>();
            readSpecifiers1.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.ScalingItem));

            ManualResetEvent readDone = new ManualResetEvent(false);
            var asyncResult = _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, readSpecifiers1, true, 0, result =>
            {
                FdiResponse response = new FdiResponse()
                {
                    InvokeId = Guid.NewGuid().ToString(),
                    ResponseType = FdiResponseTypes.Succeeded,
                };
                try
                {
                    // Check if the operation is aborted
                    AsyncOperation asyncOperation = result as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    response.ResponseData = _ServiceClientProxy.EndRead(result);
                    if (response.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");
                        return;
                    }

                    uDTMList<ReadResult> readResults = response.ResponseData as uDTMList<ReadResult>;
                    if (readResults == null || readResults[0].Value == null)
                    {
                        return;
                    }

                    ArrayValue<DataValue> scalingArray = readResults[0].Value as ArrayValue<DataValue>;
                    if (scalingArray == null || scalingArray.Value == null)
                    {
                        return;
                    }

                    RangeType lowerRange = null;
                    RangeType upperRange = null;
                    lowerRange = new RangeType();
                    upperRange = new RangeType();
                    lowerRange.NumberData = upperRange.NumberData = new NumberData();

                    documentVariable.Ranges = new Ranges();
                    Range range = new Range()
                    {
                        LowerRange = lowerRange,
                        UpperRange = upperRange
                    };


                    documentVariable.Ranges.Range = new List<Range>();
                    documentVariable.Ranges.Range.Add(range);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Signalled in finally, so ReadParameterRange returns on every path before
                    // ReadParameterUnit starts its own read.
                    readDone.Set();
                }
            }, null);
            readDone.WaitOne();
        }
    }
}
