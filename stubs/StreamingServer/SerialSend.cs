// Stand-in for the streaming server service: makes its sends on different connections take turns. Mono's net.tcp
// listener gives every connection it accepts one shared binary encoder, and sets that encoder's writer session to the
// sending connection's dictionary around each encode under a lock of that connection alone; two connections sending
// at once could encode a message with the other's session, which its client cannot read. This binding element wraps
// each accepted channel so that every send, reply or callback, runs under one lock.
using System;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace StreamingServer
{
    sealed class SerialSendBindingElement : BindingElement
    {
        public override BindingElement Clone() => new SerialSendBindingElement();

        public override T GetProperty<T>(BindingContext context) => context.GetInnerProperty<T>();

        public override bool CanBuildChannelListener<TChannel>(BindingContext context) =>
            typeof(TChannel) == typeof(IDuplexSessionChannel) && context.CanBuildInnerChannelListener<TChannel>();

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context) =>
            (IChannelListener<TChannel>)(object)new SerialSendListener(context.BuildInnerChannelListener<IDuplexSessionChannel>());
    }

    sealed class SerialSendListener : ChannelListenerBase<IDuplexSessionChannel>
    {
        readonly IChannelListener<IDuplexSessionChannel> _inner;

        public SerialSendListener(IChannelListener<IDuplexSessionChannel> inner)
        {
            _inner = inner;
        }

        public override Uri Uri => _inner.Uri;
        public override T GetProperty<T>() => _inner.GetProperty<T>();

        IDuplexSessionChannel Wrap(IDuplexSessionChannel channel) => channel == null ? null : new SerialSendChannel(this, channel);

        protected override IDuplexSessionChannel OnAcceptChannel(TimeSpan timeout) => Wrap(_inner.AcceptChannel(timeout));
        protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginAcceptChannel(timeout, callback, state);
        protected override IDuplexSessionChannel OnEndAcceptChannel(IAsyncResult result) => Wrap(_inner.EndAcceptChannel(result));
        protected override bool OnWaitForChannel(TimeSpan timeout) => _inner.WaitForChannel(timeout);
        protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginWaitForChannel(timeout, callback, state);
        protected override bool OnEndWaitForChannel(IAsyncResult result) => _inner.EndWaitForChannel(result);
        protected override void OnOpen(TimeSpan timeout) => _inner.Open(timeout);
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginOpen(timeout, callback, state);
        protected override void OnEndOpen(IAsyncResult result) => _inner.EndOpen(result);
        protected override void OnClose(TimeSpan timeout) => _inner.Close(timeout);
        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginClose(timeout, callback, state);
        protected override void OnEndClose(IAsyncResult result) => _inner.EndClose(result);
        protected override void OnAbort() => _inner.Abort();
    }

    sealed class SerialSendChannel : ChannelBase, IDuplexSessionChannel
    {
        static readonly object SendLock = new object();

        readonly IDuplexSessionChannel _inner;

        public SerialSendChannel(ChannelManagerBase manager, IDuplexSessionChannel inner) : base(manager)
        {
            _inner = inner;
            _inner.Faulted += (s, e) => Fault();
        }

        public IDuplexSession Session => _inner.Session;
        public EndpointAddress LocalAddress => _inner.LocalAddress;
        public EndpointAddress RemoteAddress => _inner.RemoteAddress;
        public Uri Via => _inner.Via;
        public override T GetProperty<T>() => _inner.GetProperty<T>();

        public void Send(Message message) => Send(message, DefaultSendTimeout);

        public void Send(Message message, TimeSpan timeout)
        {
            lock (SendLock)
                _inner.Send(message, timeout);
        }

        public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state) => BeginSend(message, DefaultSendTimeout, callback, state);
        public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state) => new Action(() => Send(message, timeout)).BeginInvoke(callback, state);
        public void EndSend(IAsyncResult result) => ((Action)((AsyncResult)result).AsyncDelegate).EndInvoke(result);

        public Message Receive() => _inner.Receive();
        public Message Receive(TimeSpan timeout) => _inner.Receive(timeout);
        public IAsyncResult BeginReceive(AsyncCallback callback, object state) => _inner.BeginReceive(callback, state);
        public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginReceive(timeout, callback, state);
        public Message EndReceive(IAsyncResult result) => _inner.EndReceive(result);
        public bool TryReceive(TimeSpan timeout, out Message message) => _inner.TryReceive(timeout, out message);
        public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginTryReceive(timeout, callback, state);
        public bool EndTryReceive(IAsyncResult result, out Message message) => _inner.EndTryReceive(result, out message);
        public bool WaitForMessage(TimeSpan timeout) => _inner.WaitForMessage(timeout);
        public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginWaitForMessage(timeout, callback, state);
        public bool EndWaitForMessage(IAsyncResult result) => _inner.EndWaitForMessage(result);

        protected override void OnOpen(TimeSpan timeout) => _inner.Open(timeout);
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginOpen(timeout, callback, state);
        protected override void OnEndOpen(IAsyncResult result) => _inner.EndOpen(result);
        protected override void OnClose(TimeSpan timeout) => _inner.Close(timeout);
        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) => _inner.BeginClose(timeout, callback, state);
        protected override void OnEndClose(IAsyncResult result) => _inner.EndClose(result);
        protected override void OnAbort() => _inner.Abort();
    }
}
