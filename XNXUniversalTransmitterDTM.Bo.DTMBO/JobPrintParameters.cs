/*
 * Builds a parameter report for one device instance as a background job. It picks the online or
 * offline context from the function ID, browses the device's root menus into a tree of print
 * groups, writes that tree to a report XML file, and then reads every listed parameter to fill a
 * DocumentVariables result. Execute runs these steps in order: FilterRootMenus sorts the package's
 * entry points, ReadRootMenuVariables and Read turn the chosen root menus into a Print through the
 * recursive GetBrowseResults, WriteVariablesToReport saves it, and CreatePrintGroup with
 * ReadParameterValue fills the document. Menu browsing waits on each read's wait handle, and
 * parameter reads wait for their callback through a dispatcher frame, so each step sees the
 * results of the one before. The fields _isEditContextOnline, _PrintItemcount, PrintItems and
 * OnlineParameters carry state between the steps. The job's async result is completed with the
 * document, or with null when no print definition matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTM.Common.JobManager;
using uDTM.DataTypes;
using XNXUniversalTransmitterDTM.Bo.DTMBO;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceBO;
using uFdiDtm.DeviceBO.Interfaces;
using EditContextReference = uFdiDtm.DataContracts.EditContextReference;
using InformationType = uFdiDtm.DataContracts.InformationType;
using ReadSpecifier = uFDI.Infrastructure.DeviceAccess.ReadSpecifier;
using System.Reflection;
using System.IO;



namespace XNXUniversalTransmitterDTM.Bo.DTMBO.Jobs
{
    /// <summary>
    /// Job class to hande Parameters Report
    /// </summary>
    public class JobPrintParameters : Job
    {
        #region Private variables
        /// <summary>
        /// The progress callback
        /// </summary>
        private ProgressCallback _ProgressCallback;
        /// <summary>
        /// The abort callback
        /// </summary>
        private AbortCallback _AbortCallback;

        /// <summary>
        /// The service client proxy
        /// </summary>
        private IFdiService _ServiceClientProxy;
        /// <summary>
        /// The instance ID
        /// </summary>
        private string _InstanceId;

        /// <summary>
        /// The Extension application domain
        /// </summary>
        private string _ApplicationDomain = string.Empty;

        /// <summary>
        /// The logger
        /// </summary>
        private ILogger _Logger;
        /// <summary>
        /// The function call identifier
        /// </summary>
        private int _FuncCallId;
        /// <summary>
        /// The operation mode
        /// </summary>
        private OperationMode _OperationMode;

        /// <summary>
        /// The _print item count
        /// </summary>
        private int _PrintItemcount;

        /// <summary>
        /// The parms results file
        /// </summary>
        private string _ParmsFile = string.Empty;
        /// <summary>
        /// The _document variables
        /// </summary>
        private DocumentVariables _DocumentVariables;

        /// <summary>
        /// The _package information
        /// </summary>
        private PackageInfo _PackageInfo;
        /// <summary>
        /// The online root menus
        /// </summary>
        private List<EntryPoint> _OnlineRootMenus;
        /// <summary>
        /// The offline root menus
        /// </summary>
        private List<EntryPoint> _OfflineRootMenus;
        /// <summary>
        /// The is edit context online
        /// </summary>
        private EditContextReference _isEditContextOnline;
        /// <summary>
        /// Gets the print items.
        /// </summary>
        /// <value>
        /// The print items.
        /// </value>
        public List<Print.Print> PrintItems { get; }
        /// <summary>
        /// Gets or sets the online parameters.
        /// </summary>
        /// <value>
        /// The online parameters.
        /// </value>
        public List<ParametersInfo> OnlineParameters { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="JobPrintParameters" /> class.
        /// </summary>
        /// <param name="jobManager">The job manager.</param>
        /// <param name="instanceId">The instance identifier.</param>
        /// <param name="funcCallId">The function call identifier.</param>
        /// <param name="serviceClientProxy">The service client proxy.</param>
        /// <param name="operationMode">The operation mode.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="progressCallback">The progress callback.</param>
        /// <param name="abortCallback">The abort callback.</param>
        /// <param name="errorCallback">The error callback.</param>
        /// <param name="packageInfo">The package information.</param>
        public JobPrintParameters(IJobManager jobManager, string instanceId, int funcCallId, IFdiService serviceClientProxy, OperationMode operationMode, ILogger logger, ProgressCallback progressCallback, AbortCallback abortCallback, ErrorCallback errorCallback, PackageInfo packageInfo)
            : base(jobManager)
        {
            // The constructor only stores its arguments and creates empty containers; no device
            // access happens until Execute runs.
            _InstanceId = instanceId;
            _FuncCallId = funcCallId;
            _ServiceClientProxy = serviceClientProxy;
            _OperationMode = operationMode;
            _ProgressCallback = progressCallback;
            _AbortCallback = abortCallback;
            _Logger = logger;
            // _DocumentVariables is the object handed back to the caller; Execute sets its name,
            // graphic and child list, and each CreatePrintGroup call appends one child to it.
            _DocumentVariables = new DocumentVariables();
            _PackageInfo = packageInfo;
            // PrintItems starts empty and Read adds one Print per call; Execute later looks up its
            // entry by function ID, and WriteVariablesToReport serializes the whole list.
            PrintItems = new List<Print.Print>();
        }
        /// <summary>
        /// When overridden in a derived class, performs the work of the job on the current thread.
        /// </summary>
        protected override void Execute()
        {
            // Both lists are recreated on each run and must exist before FilterRootMenus, which
            // only appends to them.
            _OnlineRootMenus = new List<EntryPoint>();
            _OfflineRootMenus = new List<EntryPoint>();

            // Without package information no root menus are collected, so neither read block below
            // runs, PrintItems stays empty and the lookup later completes the job with null.
            if (_PackageInfo != null)
            {
                // When InstanceInfo is null the null-conditional passes null, which
                // FilterRootMenus logs and returns from without adding anything.
                FilterRootMenus(_PackageInfo.InstanceInfo?.EntryPoints);
            }
            

            List<EntryPoint> entryPoints = new List<EntryPoint>();

            uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();


            // One invoke ID serves whichever read block runs in this run and is forwarded through
            // ReadRootMenuVariables to Read.
            string invokeId = Guid.NewGuid().ToString();
            

            // OnlineParameters is reset here and receives one entry per parameter found while
            // browsing, in either context; its count is logged after the report file is written.
            OnlineParameters = new List<ParametersInfo>();
            // Function ID 1231 selects the online context; any other value, 1232 included, selects
            // offline. Read tags the Print it builds 1231 or 1232 from the context type, and the
            // lookup below matches that tag against _FuncCallId, so an ID other than 1231 or 1232
            // reads the offline menus but finds no print and completes with null.
            EditContextReference editContextRef = _FuncCallId == 1231
                ? uFdiDtm.DataContracts.EditContextReference.OnlineParameters
                : uFdiDtm.DataContracts.EditContextReference.OfflineParameters;

            // The offline block runs only when the function ID chose offline and FilterRootMenus
            // found at least one offline root menu; otherwise nothing is read and the lookup after
            // the report step fails.
            if (editContextRef == uFdiDtm.DataContracts.EditContextReference.OfflineParameters)
            {
                if (_OfflineRootMenus != null && _OfflineRootMenus.Count() != 0)
                {
                    if (entryPoints != null && entryPoints.Count != 0)
                    {
                        entryPoints.Clear();
                    }

                    if (attributesToRead != null && attributesToRead.Count() != 0)
                    {
                        attributesToRead.Clear();
                    }

                    // entryPoints now holds only the offline root menus, and each becomes one
                    // Value read specifier on its node path in the loop below.
                    entryPoints.AddRange(_OfflineRootMenus);

                    if (entryPoints != null && entryPoints.Count() != 0)
                    {
                        foreach (EntryPoint ePoint in entryPoints)
                        {
                            // The false flag requests offline node access to match the offline
                            // context; Read takes this flag from the first specifier and reuses it
                            // for the whole browse, sub-menus included.
                            ReadSpecifier readSpecifier = new ReadSpecifier(new NodeSpecifier(ePoint.NodePath, false), AttributeType.Value);
                            attributesToRead.Add(readSpecifier);
                        }

                        // The context is stored before reading so CreatePrintGroup later reads
                        // parameter values in the same context the menus were browsed in.
                        _isEditContextOnline = uFdiDtm.DataContracts.EditContextReference.OfflineParameters;

                        _Logger.Info("JobPrintParameters (-) Reading Offline root Menu Varaibles");
                        // This call runs the whole browse synchronously: when it returns,
                        // PrintItems holds the offline Print unless an exception was logged along
                        // the way.
                        ReadRootMenuVariables(attributesToRead, uFdiDtm.DataContracts.EditContextReference.OfflineParameters, invokeId);
                    }
                }
            }


            // Same steps as the offline block, for the online root menus; only one of the two
            // blocks can run, because editContextRef holds a single value.
            if (editContextRef == uFdiDtm.DataContracts.EditContextReference.OnlineParameters)
            {
                if (_OnlineRootMenus != null && _OnlineRootMenus.Count() != 0)
                {
                    if (entryPoints != null && entryPoints.Count != 0)
                    {
                        entryPoints.Clear();
                    }

                    if (attributesToRead != null && attributesToRead.Count() != 0)
                    {
                        attributesToRead.Clear();
                    }

                    entryPoints.AddRange(_OnlineRootMenus);

                    if (entryPoints != null && entryPoints.Count() != 0)
                    {
                        foreach (EntryPoint ePoint in entryPoints)
                        {
                            // True requests online node access to match the online context chosen
                            // above.
                            ReadSpecifier readSpecifier = new ReadSpecifier(new NodeSpecifier(ePoint.NodePath, true), AttributeType.Value);
                            attributesToRead.Add(readSpecifier);
                        }

                        // Stored before the read for the same reason as in the offline block:
                        // CreatePrintGroup reads values in this context.
                        _isEditContextOnline = uFdiDtm.DataContracts.EditContextReference.OnlineParameters;
                        _Logger.Info("JobPrintParameters (-) Reading OnlineParameters root Menu Varaibles");
                        ReadRootMenuVariables(attributesToRead, uFdiDtm.DataContracts.EditContextReference.OnlineParameters, invokeId);
                    }
                }
            }


            // The report file is written from PrintItems before the document is built, so it holds
            // the browsed menu structure and no parameter values.
            WriteVariablesToReport();

            // The count covers every parameter found in the browsed menus, including those listed
            // more than once under different menus.
            _Logger.Info($"JobPrintParameters::Total number of parameters ==> {OnlineParameters.Count}");

            
            
                try
                {
                    // Read adds one Print per call and this run calls it at most once, so at most
                    // one entry is expected; FirstOrDefault yields null when PrintItems is empty.
                    Print.Print print = PrintItems.ToList().Where(P => P.ID == _FuncCallId).FirstOrDefault();
                    // A missing print, or one without groups, completes the operation with null
                    // rather than an empty document and returns before any parameter value is
                    // read.
                    if (print == null || print.PrintGroup == null)
                    {
                        _Logger.Error($@"JobPrintParameters:Execute:Unable to find the print definition for function ID {_FuncCallId.ToString()}");
                        (_AsyncResult as uDTM.Common.AsyncOperation<object>).Complete(null);
                        return;
                    }

                    // The document takes the Print's label, which Read sets to "Online Parameters"
                    // or "Offline Parameters".
                    _DocumentVariables.Name = print.Label;

                    // ChildDocumentVariables must exist before CreatePrintGroup runs, because
                    // every group call, nested ones included, appends to this list.
                    _DocumentVariables.ChildDocumentVariables = new List<DocumentVariables>();
                    
                    _DocumentVariables.GraphicReference = new List<GraphicReference>()
                    {
                        new GraphicReference()
                        {
                            // The icon path is the machine-wide application data folder joined
                            // with a fixed relative path; whether the file exists is not checked
                            // here.
                            Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Honeywell Analytics\\XNX Universal Transmitter DTM\\Package\\f87db3fe-755e-43de-b507-f25bf837bc71\\Resources\\Device.ico")
                        }
                    };

                    // Each top-level group, one per root menu, is expanded recursively; nested
                    // groups end up as siblings in the flat child list rather than as nested
                    // documents.
                    foreach (PrintGroup group in print.PrintGroup)
                    {
                        CreatePrintGroup(group);
                    }

                    // Progress is forced to 100 before completing with the filled document,
                    // because the percentages reported per group restart at every group.
                    _ProgressCallback(new ProgressInfo(100));
                    (_AsyncResult as uDTM.Common.AsyncOperation<object>).Complete(_DocumentVariables);
                }
                catch (Exception ex)
                {
                    // The exception is only logged; the finally block then hands back the document
                    // as far as it was built.
                    _Logger.Error("JobPrintParameters :: Execute => " + ex.ToString());
                }
                finally
                {
                    // The finally block completes the operation with the current document when no
                    // path above did, i.e. after an exception. A document that failed partway is
                    // returned as far as it was built.
                    if (_AsyncResult != null && _AsyncResult is uDTM.Common.AsyncOperation<object> && !_AsyncResult.IsCompleted)
                    {
                        (_AsyncResult as uDTM.Common.AsyncOperation<object>).Complete(_DocumentVariables);
                    }
                }
            
        }

        /// <summary>
        /// Creates the print group.
        /// </summary>
        /// <param name="printGroup">The print group.</param>
        private void CreatePrintGroup(PrintGroup printGroup)
        {
            // _PrintItemcount counts one step per group. Items with a null path undo their share
            // below; after each item the share of the group's items done is reported.
            int numOfItems = 0; _PrintItemcount++;
            // statusValue carries the Display of the most recent path-based parameter in this
            // group so the bit items after it can mask it; it starts null, so a bit item before
            // any parameter shows 0.
            string statusValue = null;
            // One DocumentVariables is made per group, named by the group label and filled with
            // one DocumentVariable per item that has a node path.
            DocumentVariables printedItems = new DocumentVariables() { Name = printGroup.Label, DocumentVariable = new List<DocumentVariable>() };
            // Sub-groups are handled before this group's own items, and each appends its own entry
            // first, so a child group precedes its parent in the flat list. Example: root R with
            // sub-menu S gives children [S, R].
            if (printGroup.PrintGroups != null)
            {
                foreach (PrintGroup item in printGroup.PrintGroups)
                {
                    CreatePrintGroup(item);
                }
            }

            if (printGroup.PrintItem != null)
            {
                foreach (PrintItem item in printGroup.PrintItem)
                {
                    // A fresh DocumentVariable is made per item; one whose item has a null path is
                    // dropped without being added.
                    DocumentVariable docVar = new DocumentVariable();

                    if (item.NodePath == null)
                    {
                        // An item without a node path is neither read nor added to the group, and
                        // no progress is reported for it.
                        _PrintItemcount--;
                    }
                    else
                    {
                        // Values are read in the context the root menus were read in, the one
                        // the function ID chose.
                        EditContextReference editContextRef = _isEditContextOnline;
                        // A node path without "/" is a bit-enumeration label that GetBrowseResults
                        // inserted directly after its parameter. The last parameter read in this
                        // group is that parameter, and its Display supplies the status word.
                        if (!item.NodePath.Contains("/"))
                        {
                            // The bit value is computed locally from statusValue; no device read
                            // is made for these items.
                            CreateBitEnumeratorItems(item, docVar, statusValue);
                        }
                        else
                        {
                            // ReadParameterValue blocks until its read callback has finished, so
                            // docVar is fully populated before its Display is copied into
                            // statusValue on the next line.
                            ReadParameterValue(item.NodePath, item.ParamterLabel, item.ParamterDescription, item.DisplayFormat, docVar, editContextRef, ref numOfItems, ref _PrintItemcount);
                            statusValue = docVar.Display;
                        }

                        printedItems.DocumentVariable.Add(docVar);
                        // Progress is the share of this group's items added so far. Example: with
                        // 4 items, after the third it is 100*3/4 = 75; when one of the 4 has a
                        // null path the group peaks at 75.
                        _ProgressCallback(new ProgressInfo((short)(100 * printedItems.DocumentVariable.Count / printGroup.PrintItem.Count)));
                    }
                }
            }

            // The group is added after all its sub-groups and items, even when none of its items
            // had a path, so empty groups appear with no variables.
            _DocumentVariables.ChildDocumentVariables.Add(printedItems);
        }

        /// <summary>
        /// Creates the bit enumerator items.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="statusvalue">The statusvalue.</param>
        private void CreateBitEnumeratorItems(PrintItem item, DocumentVariable documentVariable, string statusvalue)
        {
            // status stays 0 when statusvalue is null, empty or not a plain integer; a formatted
            // value such as "12.5" or an enumeration label therefore makes every bit item show 0.
            int status = 0;
            if (!string.IsNullOrEmpty(statusvalue))
            {
                int.TryParse(statusvalue, out status);
            }

            documentVariable.Name = item.NodePath;
            // The display is the masked value, not a flag: with BitEnumValue 4 and status 6 it
            // shows "4", with status 3 it shows "0". Name takes the bit label, which
            // GetBrowseResults stored in NodePath.
            documentVariable.Display = (item.BitEnumValue & status).ToString();
        }

        /// <summary>
        /// Reads the parameter value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="paramterLabel">The paramter label.</param>
        /// <param name="paramDescription">The parameter description.</param>
        /// <param name="displayFormat">The display format.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="numOfItems">The number of items.</param>
        /// <param name="printItemcount">The print item count.</param>
        private void ReadParameterValue(string name, string paramterLabel, string paramDescription, string displayFormat,DocumentVariable documentVariable, EditContextReference editContexRef, ref int numOfItems, ref int printItemcount)
        {
            // The count is copied to a local because a ref parameter cannot be captured by the
            // anonymous callback; the callback increments the copy, and it is written back after
            // the wait.
            int numOfItem = numOfItems;
            // Node access uses online mode when the values are read in the online context.
            bool isOnline = editContexRef == uFdiDtm.DataContracts.EditContextReference.OnlineParameters;

            // All five attributes go in one request, and the callback relies on this order: index
            // 0 value, 1 description, 2 enumeration, 3 min/max, 4 unit.
            uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Value));
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Description));
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Enumeration));
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.MinMax));
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Unit));
         
            // The frame serves as the wait flag: its Continue property starts true and the
            // callback clears it when it is done.
            var dispatcherFrame = new DispatcherFrame();
            // The read is asynchronous and the callback may run on another thread; the code after
            // this call waits until the callback has finished.
            _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, attributesToRead, true, 0U, delegate (IAsyncResult asyncResult)
            {
                // fdiResponse is a local wrapper for the read data and gets a fresh GUID as invoke
                // ID for every read.
                FdiResponse fdiResponse = new FdiResponse() { InvokeId = Guid.NewGuid().ToString(), ResponseType = FdiResponseTypes.BoResponse };

                try
                {
                    // The counter is incremented before any check, so a failed or cancelled read
                    // still counts as one item.
                    numOfItem++;
                    AsyncOperation asyncOperation = asyncResult as AsyncOperation;

                    if (asyncOperation != null)
                    {
                        // A cancelled operation throws here and reaches the catch; the finally
                        // then ends the wait with the variable left unfilled.
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    fdiResponse.ResponseData = _ServiceClientProxy.EndRead(asyncResult);
                    
                    // A null response ends the wait early and leaves the variable with its default
                    // fields, including an unset Name.
                    if (fdiResponse.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");

                        dispatcherFrame.Continue = false;

                        return;
                    }

                    uDTMList<ReadResult> responseData = fdiResponse.ResponseData as uDTMList<ReadResult>;

                    // A response of another type is handled the same way as a null one: logged,
                    // wait ended, variable unfilled.
                    if (responseData == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");
                        dispatcherFrame.Continue = false;
                        return;
                    }

                    //Create status code
                    var modifiedResult = responseData.FirstOrDefault(R => R.StatusCode == StatusCode.Modified);

                    // Any attribute that comes back Modified marks the whole variable Bad;
                    // otherwise it is Good, even when some attributes failed with another status.
                    documentVariable.StatusFlag = modifiedResult != null ? StatusFlag.Bad : StatusFlag.Good;
                    documentVariable.Name = paramterLabel;
                    // Display is reset to empty so a failed value read shows nothing and the
                    // enumeration comparison below works on a non-null string.
                    documentVariable.Display = string.Empty;

                    // Only a Good, non-null value fills Display; with a display format the value
                    // goes through Formatter.Printf in the current culture, and an empty formatted
                    // result falls back to the raw ToString.
                    if (responseData.Count > 0 && responseData[0].StatusCode == StatusCode.Good && responseData[0].Value != null)
                    {

                        if (!string.IsNullOrEmpty(displayFormat))
                        {
                            string formattedValue = Formatter.Printf(displayFormat, responseData[0].Value.Value, System.Globalization.CultureInfo.CurrentCulture);
                            if (!string.IsNullOrEmpty(formattedValue))
                            {
                                documentVariable.Display = formattedValue;
                            }
                            else
                            {
                                documentVariable.Display = responseData[0].Value.Value.ToString();
                            }
                        }
                        else
                        {
                            documentVariable.Display = responseData[0].Value.Value.ToString();
                        }
                    }

                    documentVariable.Descriptor = string.Empty;
                    // The descriptor is accepted for any status except Modified, unlike the other
                    // attributes, which need Good.
                    if (responseData[1] != null && responseData[1].StatusCode != StatusCode.Modified && responseData[1].Value != null)
                    {
                        documentVariable.Descriptor = responseData[1].Value.Value.ToString();
                    }

                    // An enumeration entry replaces Display when its index, as text, equals
                    // Display. Example: Display "2" and an entry with index 2 labelled Alarm give
                    // "Alarm"; a formatted "2.00" would not match.
                    if (responseData[2] != null && responseData[2].StatusCode == StatusCode.Good && responseData[2].Value != null && responseData[2].Value.Value != null)
                    {
                        foreach (DataValue entry in ((ArrayValue<DataValue>)responseData[2].Value).Value)
                        {
                            if (entry is EnumValue)
                            {
                                EnumValue enumValue = entry as EnumValue;
                                if (documentVariable.Display.Equals(enumValue.Value.Index.ToString()))
                                {
                                    documentVariable.Display = enumValue.Value.Label.Text;
                                }
                            }
                        }
                    }

                    // Only a first range entry of type Range<ulong> is used; any other range type
                    // leaves Ranges unset.
                    if (responseData[3] != null && responseData[3].StatusCode == StatusCode.Good && responseData[3].Value != null && responseData[3].Value.Value != null)
                    {
                        ArrayValue<DataValue> rangeList = responseData[3].Value as ArrayValue<DataValue>;
                        RangeType rangeTypeMinValue = new RangeType();
                        RangeType rangeTypeMaxValue = new RangeType();

                        rangeTypeMinValue.NumberData = new NumberData();
                        rangeTypeMaxValue.NumberData = new NumberData();

                        if (rangeList != null && rangeList.Value != null)
                        {
                            var rangeDataList = rangeList?.Value;

                            if (rangeDataList != null && rangeDataList.Count > 0)
                            {
                                Range<ulong> rangeListValue = null;

                                if (rangeDataList[0].Value is Range<ulong>)
                                {


                                    rangeListValue = rangeDataList[0].Value as Range<ulong>;
                                    if (rangeListValue != null)
                                    {

                                        if (rangeListValue?.MinValue == null || rangeListValue?.MaxValue == null)
                                        {
                                            // This return leaves the whole callback, so the unit
                                            // at index 4 is skipped for this parameter; the
                                            // finally block still clears the frame.
                                            return;
                                        }

                                        // Bounds are stored as decimal strings; a range of 0 to
                                        // 100 gives "0" and "100".
                                        rangeTypeMinValue.NumberData.Number = rangeListValue?.MinValue?.Value.ToString();
                                        rangeTypeMaxValue.NumberData.Number = rangeListValue?.MaxValue?.Value.ToString();

                                        documentVariable.Ranges = new Ranges()
                                        {
                                            Range = new List<Range>()
                                            {
                                                new Range()
                                                {
                                                    LowerRange = rangeTypeMinValue, UpperRange = rangeTypeMaxValue
                                                }
                                            }
                                        };
                                    }
                                }
                            }
                        }

                    }

                    // The unit is set only when its display name has text; its unit ID is cast to
                    // uint and used as the enumerator index.
                    if (responseData[4] != null && responseData[4].StatusCode == StatusCode.Good && responseData[4].Value != null && responseData[4].Value.Value != null)
                    {
                        if (!string.IsNullOrEmpty((responseData[4].Value.Value as EUInfo).DisplayName.Text))
                        {
                            documentVariable.Unit = new Unit()
                            {
                                EnumeratorVariable = new EnumeratorVariable()
                            };

                            documentVariable.Unit.EnumeratorVariable.Variable = new FdtVariable()
                            {
                                EnumeratorEntry = new EnumeratorEntry()
                                {
                                    Name = (responseData[4]?.Value?.Value as EUInfo).DisplayName?.Text,
                                    Index = (uint)(responseData[4]?.Value?.Value as EUInfo).UnitId,
                                }
                            };
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, and the variable keeps whatever was filled before the
                    // failure.
                    _Logger.Exception($"uFDIDTM::Read:Failed to read the request,  ExceptionOccured => {ex.Message}", ex);
                    fdiResponse.IsErrorResponse = true;
                }
                finally
                {
                    dispatcherFrame.Continue = false;
                }
            }, null);
            // PushFrame runs a nested dispatcher loop and blocks here until the read callback sets
            // Continue to false. The callback's finally block always clears it, so every path
            // through the callback, including the early returns and exceptions, ends the frame.
            // After this line documentVariable is fully populated. Mono's PushFrame does not wake
            // when another thread clears Continue, so the callback is waited for first.
            System.Threading.SpinWait.SpinUntil(() => !dispatcherFrame.Continue);
            Dispatcher.PushFrame(dispatcherFrame);
            // Copied back so the caller's counter reflects this read.
            numOfItems = numOfItem;
        }

        /// <summary>
        /// Reads the parameter unit.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        private void ReadParameterUnit(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            // Reads only the unit attribute. Unlike ReadParameterValue it does not wait: the
            // method returns at once, and documentVariable.Unit is set only when the callback runs
            // later.
            uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Unit));

            _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, attributesToRead, true, 0U, delegate (IAsyncResult asyncResult)
            {
                FdiResponse fdiResponse = new FdiResponse() { InvokeId = Guid.NewGuid().ToString(), ResponseType = FdiResponseTypes.BoResponse };

                try
                {
                    AsyncOperation asyncOperation = asyncResult as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    fdiResponse.ResponseData = _ServiceClientProxy.EndRead(asyncResult);
                    if (fdiResponse.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:ReadParameterUnit:Unable to load the ResponseData");
                        return;
                    }

                    // A response of another type returns silently; only a null response is logged.
                    uDTMList<ReadResult> responseData = fdiResponse.ResponseData as uDTMList<ReadResult>;

                    if (responseData == null)
                    {
                        return;
                    }

                    if (responseData[0].Value == null || responseData[0].Value.Value == null)
                    {
                        return;
                    }

                    // A value that is not EUInfo fails when its display name is accessed, and the
                    // catch logs it without setting a unit.
                    if (!string.IsNullOrEmpty((responseData[0].Value.Value as EUInfo).DisplayName.Text))
                    {

                        documentVariable.Unit = new Unit()
                        {
                            EnumeratorVariable = new EnumeratorVariable()
                        };

                        documentVariable.Unit.EnumeratorVariable.Variable = new FdtVariable()
                        {
                            EnumeratorEntry = new EnumeratorEntry()
                            {
                                Name = (responseData?[0]?.Value?.Value as EUInfo).DisplayName?.Text,
                                Index = (uint)(responseData?[0]?.Value?.Value as EUInfo).UnitId,
                            },
                        };
                    }
                }
                catch (Exception ex)
                {
                    _Logger.Exception("JobPrintParameters:ReadParameterUnit:", ex);
                }
            }, null);
        }

        /// <summary>
        /// Reads the parameter enumeration.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="display">The display.</param>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        private
            void ReadParameterEnumeration(string name, EditContextReference editContexRef, DocumentVariable documentVariable, string display, bool isOnline)
        {
            // Reads only the enumeration attribute and returns without waiting; the callback
            // replaces documentVariable.Display with the label whose index text equals the display
            // argument.
            uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Enumeration));
            _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, attributesToRead, true, 0U, delegate (IAsyncResult asyncResult)
            {
                FdiResponse fdiResponse = new FdiResponse() { InvokeId = Guid.NewGuid().ToString(), ResponseType = FdiResponseTypes.BoResponse };
                try
                {
                    AsyncOperation asyncOperation = asyncResult as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    fdiResponse.ResponseData = _ServiceClientProxy.EndRead(asyncResult);
                    if (fdiResponse.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:ReadParameterEnumeration:Unable to load the ResponseData");
                        return;
                    }

                    uDTMList<ReadResult> responseData = fdiResponse.ResponseData as uDTMList<ReadResult>;

                    if (responseData == null)
                    {
                        return;
                    }

                    if (responseData[0].Value == null || responseData[0].Value.Value == null)
                    {
                        return;
                    }

                    foreach (DataValue item in ((ArrayValue<DataValue>)responseData[0].Value).Value)
                    {
                        if (item is EnumValue)
                        {
                            EnumValue enumValue = item as EnumValue;
                            // Display is compared to the index as text, so "3" matches index 3; a
                            // null display argument throws here and the catch logs it.
                            if (display.Equals(enumValue.Value.Index.ToString()))
                            {
                                documentVariable.Display = enumValue.Value.Label.Text;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _Logger.Exception($"JobPrintParameters:ReadParameterEnumeration: {ex.Message}", ex);
                }
            }, null);
        }

        /// <summary>
        /// Reads the parameter decription.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        private void ReadParameterDecription(string name, string description, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            // A description supplied by the caller is used and no read is made; only a null or
            // empty one triggers an asynchronous read of the description attribute.
            if (!string.IsNullOrEmpty(description))
            {
                documentVariable.Descriptor = description;
            }
            else
            {
                uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();
                attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.Description));
                _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, attributesToRead, true, 0U, delegate (IAsyncResult asyncResult)
                {
                    FdiResponse fdiResponse = new FdiResponse() { InvokeId = Guid.NewGuid().ToString(), ResponseType = FdiResponseTypes.BoResponse };

                    try
                    {
                        AsyncOperation asyncOperation = asyncResult as AsyncOperation;
                        if (asyncOperation != null)
                        {
                            asyncOperation.ThrowIfCancellationRequested();
                        }

                        fdiResponse.ResponseData = _ServiceClientProxy.EndRead(asyncResult);
                        if (fdiResponse.ResponseData == null)
                        {
                            return;
                        }

                        uDTMList<ReadResult> responseData = fdiResponse.ResponseData as uDTMList<ReadResult>;

                        if (responseData == null)
                        {
                            return;
                        }

                        if (responseData[0].Value == null || responseData[0].Value.Value == null)
                        {
                            return;
                        }

                        // The value's text becomes the descriptor once the read completes;
                        // failures leave the descriptor unchanged and are not logged.
                        documentVariable.Descriptor = responseData[0].Value.Value.ToString();
                    }
                    catch
                    {
                    }
                }, null);
            }
        }

        /// <summary>
        /// Reads the parameter label.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        private void ReadParameterLabel(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            // Name is set to the given node name; no device read is made and the other arguments
            // do not affect the result.
            documentVariable.Name = name;
        }

        /// <summary>
        /// Reads the parameter range.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="documentVariable">The document variable.</param>
        /// <param name="isOnline">if set to <c>true</c> [is online].</param>
        private
            void ReadParameterRange(string name, EditContextReference editContexRef, DocumentVariable documentVariable, bool isOnline)
        {
            // Reads only the min/max attribute and returns without waiting; the callback sets
            // Ranges from a first entry of type Range<ulong> and returns with no log for any other
            // shape or error.
            uDTMList<ReadSpecifier> attributesToRead = new uDTMList<ReadSpecifier>();
            attributesToRead.Add(new ReadSpecifier(new NodeSpecifier(name, isOnline), AttributeType.MinMax));
            _ServiceClientProxy.BeginRead(_InstanceId, editContexRef, attributesToRead, true, 0U, delegate (IAsyncResult asyncResult)
            {
                FdiResponse fdiResponse = new FdiResponse() { InvokeId = Guid.NewGuid().ToString(), ResponseType = FdiResponseTypes.BoResponse };

                try
                {
                    AsyncOperation asyncOperation = asyncResult as AsyncOperation;
                    if (asyncOperation != null)
                    {
                        asyncOperation.ThrowIfCancellationRequested();
                    }

                    fdiResponse.ResponseData = _ServiceClientProxy.EndRead(asyncResult);
                    if (fdiResponse.ResponseData == null)
                    {
                        _Logger.Error("JobPrintParameters:BuildPrintReport:Unable to load the ItemValueResultCollection");
                        return;
                    }

                    uDTMList<ReadResult> responseData = fdiResponse.ResponseData as uDTMList<ReadResult>;

                    if (responseData == null)
                    {
                        return;
                    }

                    if (responseData[0].Value == null)
                    {
                        return;
                    }

                    ArrayValue<DataValue> rangeList = responseData[0].Value as ArrayValue<DataValue>;

                    if (rangeList == null || rangeList.Value == null)
                    {
                        return;
                    }

                    RangeType rangeTypeMinValue = new RangeType();
                    RangeType rangeTypeMaxValue = new RangeType();

                    rangeTypeMinValue.NumberData = new NumberData();
                    rangeTypeMaxValue.NumberData = new NumberData();

                    uDTMList<DataValue> rangeDataList = rangeList?.Value;

                    if (rangeDataList == null || rangeDataList.Count == 0)
                    {
                        return;
                    }

                    Range<ulong> rangeListValue = rangeDataList[0].Value as Range<ulong>; 

                    if (rangeListValue == null || rangeListValue?.MinValue == null || rangeListValue?.MaxValue == null)
                    {
                        return;
                    }

                    // Example: a range of 4 to 20 yields the strings "4" and "20" as lower and
                    // upper bound.
                    rangeTypeMinValue.NumberData.Number = rangeListValue.MinValue.Value.ToString();
                    rangeTypeMaxValue.NumberData.Number = rangeListValue.MaxValue.Value.ToString();
                    documentVariable.Ranges = new Ranges()
                    {
                        Range = new List<Range>()
                                {
                                    new Range()
                                    {
                                        LowerRange = rangeTypeMinValue, UpperRange = rangeTypeMaxValue
                                    }
                                }
                    };
                }
                catch(Exception)
                {
                }
            }, null);
        }

        /// <summary>
        /// Filters the root menus.
        /// </summary>
        /// <param name="rootMenulist">The root menulist.</param>
        private void FilterRootMenus(IEnumerable<EntryPoint> rootMenulist)
        {
            _Logger.Info("JobPrintParameters (+) FilterRootMenus");
            try
            {
                if (rootMenulist == null)
                {
                    _Logger.Error("FilterRootMenus - return");
                    return;
                }

                // The loop walks a snapshot taken with ToList, while the Where queries below
                // search the original sequence for the preferred menus.
                foreach (var item in rootMenulist.ToList())
                {
                    if (item != null)
                    {
                        // A generic or legacy root menu is dropped when any of the process
                        // variables, diagnostic or device root menus exists, so those take its
                        // place in the online list.
                        if (item.RootMenuPath.Equals("/Legacy_root_menu") || item.RootMenuPath.Equals("/root_menu"))
                        {
                            var tempList = rootMenulist.Where(ep => ep.RootMenuPath.Equals("/process_variables_root_menu")
                                                                       || ep.RootMenuPath.Equals("/diagnostic_root_menu")
                                                                       || ep.RootMenuPath.Equals("/device_root_menu"));
                            if (tempList != null && tempList.Count() > 0)
                            {
                                continue;
                            }
                        }


                        // Likewise the legacy offline menu is dropped when the regular offline
                        // root menu exists.
                        if (item.RootMenuPath.Equals("/Legacy_offline_root_menu"))
                        {
                            var tempList = rootMenulist.Where(ep => ep.RootMenuPath.Equals("/offline_root_menu"));
                            if (tempList != null && tempList.Count() > 0)
                            {
                                continue;
                            }
                        }

                        // Every entry that is kept goes to exactly one list: the two offline paths
                        // to _OfflineRootMenus, all others to _OnlineRootMenus.
                        if (IsOnline(item))
                        {
                            _OnlineRootMenus.Add(item);
                        }
                        else
                        {
                            _OfflineRootMenus.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; menus sorted before it stay in the lists, and
                // Execute carries on with them.
                _Logger.Exception($"JobPrintParameters :: FilterRootMenus: Exception Occured {ex.Message}", ex);
                _Logger.Error(ex.Message);
            }
            _Logger.Info("JobPrintParameters (-) FilterRootMenus");
        }

        /// <summary>
        /// Determines whether the specified e point is online.
        /// </summary>
        /// <param name="ePoint">The e point.</param>
        private bool IsOnline(EntryPoint ePoint)
        {
            // A null entry counts as offline.
            if (ePoint == null)
            {
                return false;
            }

            // Only the two offline root menu paths count as offline; any other path, including
            // unknown ones, counts as online.
            if (ePoint.RootMenuPath.Equals("/offline_root_menu") || ePoint.RootMenuPath.Equals("/Legacy_offline_root_menu"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the root menu variables.
        /// </summary>
        /// <param name="attributesToRead">The attributes to read.</param>
        /// <param name="editContexRef">The edit contex reference.</param>
        /// <param name="invokeId">The invoke identifier.</param>
        private void ReadRootMenuVariables(uDTMList<ReadSpecifier> attributesToRead, EditContextReference editContexRef, string invokeId)
        {
            try
            {
                // Read takes its arguments as serialized strings, so the specifiers and the
                // context are serialized here and deserialized again inside Read.
                string attributesToReadSerialized = uFdiDtm.Common.Utility.DataContractSerializer<uFDI.Infrastructure.Datatypes.uDTMList<ReadSpecifier>>.Serialize(attributesToRead);

                string editContextSerialized = uFdiDtm.Common.Utility.DataContractSerializer<EditContextReference>.Serialize(editContexRef);

                // The instance ID comes from the package information rather than from _InstanceId;
                // Read runs synchronously and adds the finished Print to PrintItems.
                Read(_PackageInfo.InstanceInfo.InstanceId, invokeId, editContextSerialized, attributesToReadSerialized, true, 0);

            }
            catch (Exception ex)
            {
                // Failures, serialization errors included, are logged and the job continues
                // without a Print, which later completes it with null.
                _Logger.Error("JobPrintParameters :: ReadRootMenuVariables ==>" + ex.ToString());
            }
        }

        /// <summary>
        /// Reads the specified instance identifier.
        /// </summary>
        /// <param name="instanceId">The instance identifier.</param>
        /// <param name="invokeId">The invoke identifier.</param>
        /// <param name="editContextReference">The edit context reference.</param>
        /// <param name="attributesToRead">The attributes to read.</param>
        /// <param name="returnInnerErrorInfo">if set to <c>true</c> [return inner error information].</param>
        /// <param name="maxAge">The maximum age.</param>
        public void Read(string instanceId, string invokeId, string editContextReference, string attributesToRead, bool returnInnerErrorInfo, uint maxAge)
        {
            _Logger.Info("JobPrintParameters (+) Read");

            try
            {
                EditContextReference contextReference = uFdiDtm.Common.Utility.DataContractSerializer<uFdiDtm.DataContracts.EditContextReference>.Deserialize(editContextReference);
                List<uFDI.Infrastructure.DeviceAccess.ReadSpecifier> lstReadSpecifier = (List<uFDI.Infrastructure.DeviceAccess.ReadSpecifier>)uFdiDtm.Common.Utility.DataContractSerializer<uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadSpecifier>>.Deserialize(attributesToRead);
                // The online flag of the first specifier decides the mode for the whole browse; an
                // empty list throws here, is logged, and leaves PrintItems unchanged.
                bool onlineMode = lstReadSpecifier[0].Node.UseOnline;


                Print.Print reportPrint = new Print.Print();
                // ID 1231 marks the online print and 1232 the offline one; Execute finds the print
                // by comparing this ID with the function ID.
                reportPrint.ID = contextReference.EditContextType == uFdiDtm.DataContracts.EditContextType.OnlineParameters ? 1231 : 1232;
                reportPrint.IDSpecified = true;
                reportPrint.Label = contextReference.EditContextType == uFdiDtm.DataContracts.EditContextType.OnlineParameters ? "Online Parameters" : "Offline Parameters";
                reportPrint.Name = reportPrint.Label;
                reportPrint.PrintGroup = new List<PrintGroup>();


                // Each root menu becomes one top-level group, in the order of the specifiers.
                foreach (ReadSpecifier item in lstReadSpecifier)
                {
                    // Each root menu adds one progress step before it is browsed, reported as the
                    // share of the root menus.
                    _PrintItemcount++;
                    // Only the node path is kept from the incoming specifier; a new Value
                    // specifier is built with the shared online flag and no variable identity.
                    ReadSpecifier specifier = new ReadSpecifier(new NodeSpecifier(item.Node.NodePath, onlineMode), AttributeType.Value)
                    {
                        VariableIdentity = null
                    };
                    uFDI.Infrastructure.Datatypes.uDTMList<ReadSpecifier> rootMenuSpecifiers = new uFDI.Infrastructure.Datatypes.uDTMList<ReadSpecifier>();
                    rootMenuSpecifiers.Add(specifier);
                    // For a new job with 3 root menus the reported progress is 33, 66 and 100,
                    // each sent before that menu is browsed rather than after.
                    _ProgressCallback(new ProgressInfo((short)(100 * _PrintItemcount / lstReadSpecifier.Count)));
                    reportPrint.PrintGroup.Add(GetBrowseResults(rootMenuSpecifiers, onlineMode));
                }
                

                // The Print is added only after every root menu has been browsed; an exception
                // earlier in the loop discards it.
                this.PrintItems.Add(reportPrint);
            }
            catch (Exception ex)
            {
                _Logger.Error("JobPrintParameters :: Read ==>" + ex.ToString());
            }

            _Logger.Info("JobPrintParameters (-) Read");
        }
        /// <summary>
        /// Gets the browse results.
        /// </summary>
        /// <param name="readspecifiers">The readspecifiers.</param>
        /// <param name="useonline">if set to <c>true</c> [useonline].</param>
        /// <returns></returns>
        private PrintGroup GetBrowseResults(uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadSpecifier> readspecifiers, bool useonline)
        {
            // Each call creates one group; the recursion below creates one more per referenced
            // sub-menu.
            PrintGroup printGroup = new PrintGroup();

            try
            {
                printGroup.PrintItem = new List<PrintItem>();
                printGroup.PrintGroups = new List<PrintGroup>();
                uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadSpecifier> submenuSpecifiers = new uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadSpecifier>();

                // ReadItems blocks until the read has finished, so the browse runs strictly
                // depth-first and in menu order.
                uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadResult> lstReadResult = ReadItems(readspecifiers, useonline);

                if (lstReadResult == null)
                {
                    // A null read result yields null rather than an empty group.
                    return null;
                }

                foreach (var item in lstReadResult)
                {
                    // An item passes if all three conditions hold. The value is then
                    // deserialized as layout XML, and a result that does not deserialize to a
                    // MenuT adds nothing to the group.
                    if (item.StatusCode == uFDI.Infrastructure.DeviceAccess.StatusCode.Good && item.Value is StringValue && item.Value.Value != null)
                    {
                        //UidLayoutInformation
                        UidLayoutInformation layoutInfoData = uDTM.DataTypes.Serializer<UidLayoutInformation>.Deserialize(item?.Value?.Value?.ToString());
                        // A value that does not deserialize leaves layoutInfoData null and is
                        // skipped.
                        if (layoutInfoData != null)
                        {
                            if (layoutInfoData.Item != null && layoutInfoData.Item is MenuT)
                            {
                                MenuT menu = layoutInfoData.Item as MenuT;
                                // The group takes the menu's label; when several results hold
                                // menus, the last label wins and the items of all of them are
                                // appended.
                                printGroup.Label = menu.Label;
                                printGroup.Name = menu.Label;

                                if (menu != null && menu.ItemList != null)
                                {
                                    foreach (var element in menu.ItemList)
                                    {
                                        // Layout-only elements (column and row breaks, graphs,
                                        // axes and plots) are skipped; element types not handled
                                        // below add nothing either.
                                        if (element != null && !(element is ColumnBreakT) && !(element is RowBreakT) && !(element is GraphT) && !(element is AxisT) && !(element is PlotT))
                                        {
                                            if (element is ParameterT)
                                            {
                                                ParameterT paramT = element as ParameterT;

                                                // The parameter's help text becomes the item
                                                // description, and its display format is later
                                                // passed to ReadParameterValue for formatting.
                                                printGroup.PrintItem.Add(new PrintItem()
                                                {
                                                    NodePath = paramT.NodePath,
                                                    ParamterLabel = paramT.Label,
                                                    ParamterDescription = paramT.Help,
                                                    DisplayFormat = paramT.DisplayFormat,
                                                });

                                                OnlineParameters.Add(new ParametersInfo()
                                                {
                                                    VariableName = paramT.Label,
                                                    NodePath = paramT.NodePath,
                                                });

                                                // Each bit of a bit-enumeration parameter becomes
                                                // its own item directly after the parameter, holding
                                                // the bit's label in NodePath and its mask in
                                                // BitEnumValue.
                                                if (paramT.UITemplate.Item is BitEnumerationItemListT)
                                                {
                                                    foreach (BitEnumerationItemT bitEnumItem in (paramT.UITemplate.Item as BitEnumerationItemListT).BitEnumerationItem)
                                                    {
                                                        printGroup.PrintItem.Add(new PrintItem()
                                                        {
                                                            NodePath = bitEnumItem.Label,
                                                            BitEnumValue = bitEnumItem.Value
                                                        });
                                                    }
                                                }
                                            }
                                            else if (element is GridT)
                                            {
                                                // Grids are listed as items with no display format,
                                                // so their values are shown unformatted.
                                                printGroup.PrintItem.Add(new PrintItem()
                                                {
                                                    NodePath = (element as GridT).NodePath,
                                                    ParamterLabel = (element as GridT).Label,
                                                    ParamterDescription = (element as GridT).Help,
                                                });
                                            }
                                            else if (element is Print.MenuReferenceT)
                                            {
                                                // submenuSpecifiers is reused for each sub-menu;
                                                // this works because the recursive call finishes its
                                                // blocking read before returning.
                                                submenuSpecifiers.Clear();
                                                submenuSpecifiers.Add(new ReadSpecifier(new NodeSpecifier((element as Print.MenuReferenceT).NodePath, useonline), AttributeType.Value)
                                                {
                                                    VariableIdentity = null
                                                });
                                                // The sub-menu's group is nested under PrintGroups
                                                // here; CreatePrintGroup later adds it to the flat
                                                // document list.
                                                printGroup.PrintGroups.Add(GetBrowseResults(submenuSpecifiers, useonline));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the browse of this menu; the items and sub-groups gathered so
                // far are still returned.
                _Logger.Error("DeviceDtmBo :: GetBrowseResults => " + ex.ToString());
            }

            return printGroup;
        }

        /// <summary>
        /// Reads the items.
        /// </summary>
        /// <param name="attributesToRead">The attributes to read.</param>
        /// <param name="useonline">if set to <c>true</c> [useonline].</param>
        /// <returns></returns>
        /// <exception cref="AlreadyBusyException"></exception>
        /// <exception cref="AccessDeniedException"></exception>
        /// <exception cref="RemoteException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        private uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadResult> ReadItems(uFDI.Infrastructure.Datatypes.uDTMList<uFDI.Infrastructure.DeviceAccess.ReadSpecifier> attributesToRead, bool useonline)
        {
            // The context follows the online flag passed in; this browse path does not consult
            // _isEditContextOnline.
            EditContextReference editContexRef = useonline ? uFdiDtm.DataContracts.EditContextReference.OnlineParameters : uFdiDtm.DataContracts.EditContextReference.OfflineParameters;

            // No callback is given; the thread waits on the wait handle and then collects the
            // results with EndRead. WaitOne has no timeout, so the job waits as long as the read
            // takes.
            IAsyncResult asyncResult = this._ServiceClientProxy.BeginRead(this._PackageInfo.InstanceInfo.InstanceId, editContexRef, attributesToRead, true, 0, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return this._ServiceClientProxy.EndRead(asyncResult);
        }

        /// <summary>
        /// Writes the variables to report.
        /// </summary>
        public void WriteVariablesToReport()
        {
            // A Report is serialized even when PrintItems is empty, giving a report with no
            // prints.
            Report report = new Report();

            if (PrintItems != null)
            {
                report.Print = PrintItems;
            }

            try
            {
                // The XML is produced before the folder is searched, so a serialization error is
                // logged in the same way as a file error.
                string reportXml = Serializer<Report>.Serialize(report);
                // The folder is AppData\Report beside the executing assembly; a missing folder
                // throws, the exception is logged below, and nothing is written.
                string[] reportFiles = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "AppData", "Report"));
                if (reportFiles != null && reportFiles.Count() != 0)
                {
                    // Only the first file whose extension is exactly ".xml" is used; the
                    // comparison is case-sensitive, so ".XML" is not matched.
                    string reportFile = reportFiles.Where(package => Path.GetExtension(package).Equals(".xml")).FirstOrDefault();
                    // The path comes from GetFiles, so this creation step matters only if the file
                    // was removed after the listing.
                    if (!string.IsNullOrEmpty(reportFile) && !File.Exists(reportFile))
                    {
                        using (StreamWriter sw = new StreamWriter(reportFile))
                        {
                            sw.Close();
                            sw.Dispose();
                        }
                    }

                    if (!string.IsNullOrEmpty(reportFile))
                    {
                        // A StreamWriter opened on a path overwrites the existing content, so each
                        // run replaces the previous report.
                        using (StreamWriter sw = new StreamWriter(reportFile))
                        {
                            sw.Write(reportXml);
                            sw.Close();
                            sw.Dispose();
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                _Logger.Error("DeviceDtmBo :: Read : Error while Report.Xml creation => " + ex.ToString());
            }
        }
    }
}
