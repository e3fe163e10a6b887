// Stand-in for the FDI server uFdiDtm.Host.exe (part of it): writes the server's faults so that a
// WCF client running under Mono can read them.
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace uFdiDtm.Host
{
    /// <summary>
    /// Turns an exception of an operation into the fault message the client gets. Mono's client
    /// cannot read the qualified name of a SOAP fault code from a net.tcp message (its binary
    /// reader resolves no namespace prefixes), and it only hands a message to a waiting request
    /// when the message's action is a reply action. So the fault is sent with the operation's
    /// reply action and an empty code, with its reason and its detail (the exception of a
    /// FaultException&lt;T&gt;), which the client matches to the operation's fault contract.
    /// </summary>
    internal class MonoFaultWriter : IErrorHandler, IServiceBehavior
    {
        /// <summary>The exception was turned into a fault; nothing more to do.</summary>
        public bool HandleError(Exception error)
        {
            return true;
        }

        /// <summary>Builds the fault message of <paramref name="error"/>.</summary>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            object detail = (error as FaultException)?.GetType().GetProperty("Detail")?.GetValue(error);
            string action = OperationContext.Current?.IncomingMessageHeaders?.Action + "Response";
            fault = Message.CreateMessage(version, action, new FaultBodyWriter(error.Message, detail));
        }

        /// <summary>Nothing to add.</summary>
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>Installs this error handler on every channel dispatcher.</summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
            }
        }

        /// <summary>Nothing to check.</summary>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        /// <summary>
        /// Writes a SOAP 1.2 fault body: empty code, reason text, detail object.
        /// </summary>
        private class FaultBodyWriter : BodyWriter
        {
            private const string _EnvelopeNamespace = "http://www.w3.org/2003/05/soap-envelope";
            private readonly string _Reason;
            private readonly object _Detail;

            /// <summary>Creates the writer.</summary>
            public FaultBodyWriter(string reason, object detail)
                : base(true)
            {
                _Reason = reason;
                _Detail = detail;
            }

            /// <summary>Writes the fault element.</summary>
            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement("Fault", _EnvelopeNamespace);
                writer.WriteStartElement("Code", _EnvelopeNamespace);
                writer.WriteString(" ");
                writer.WriteEndElement();
                writer.WriteStartElement("Reason", _EnvelopeNamespace);
                writer.WriteStartElement("Text", _EnvelopeNamespace);
                writer.WriteAttributeString("xml", "lang", null, "en");
                writer.WriteString(_Reason ?? string.Empty);
                writer.WriteEndElement();
                writer.WriteEndElement();
                if (_Detail != null)
                {
                    writer.WriteStartElement("Detail", _EnvelopeNamespace);
                    new DataContractSerializer(_Detail.GetType()).WriteObject(writer, _Detail);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
