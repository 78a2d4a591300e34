/*
 * Holds queued messages per queue type and site, and distributes them on the thread pool.
 * queueMessage gives a QueuedMessage to the UserWorkQueueManager found for its queue type. If none
 * is found, it stores the payload in a per-type, per-site QueueList built from a registered
 * default class. Either way it then schedules distributeObject. distributeObject gathers the
 * site's items into a DistributionMessage and raises BeforeDistribute so handlers can cancel it or
 * change it. It sends the message and queues follow-up removal messages under the ALL type.
 * Filters and ready state go through OtherQueue.Instance. Each created socket gets a receiver, two
 * senders, an uploader and a condition object, wired together and listed under the server's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using lib.util;
using lib.queue;
using lib.info;
using lib.service;
using lib.streaming;

namespace lib.queue
{
    /// <summary>
    /// キューを管理するサービス(汎用)
    /// </summary>
    public class QueueManager : AbstractStreamingSource, IQueueManager
    {
        /// <summary>
        /// Property keys created once in init. IdxQueueType keys the table that maps queue type to
        /// a site table, and each site table maps to a QueueList.
        /// </summary>
        private string IdxQueueType;
        private string IdxDistributorId;
        private string IdxReadyDistributor;

        /// <summary>
        /// キューの種類に対応する、各キュー（QueueList）が管理するクラスのデフォルト値
        /// </summary>
        private IDictionary defaultQueueTypeClass;

        /// <summary>
        /// QueueListとなりうるクラスのデフォルト
        /// </summary>
        private Type defaultQueueClass;

        /// <summary>
        /// A shared worker handed to every QueueList created here (as "QueueList_Distribute") and
        /// to every socket worker built when a socket is created.
        /// </summary>
        private KeyItemProcess threads;

        /// <summary>
        /// 配布直前に呼ばれるイベント
        /// </summary>
        public event QueueManagerEventHandler BeforeDistribute;

        private IContainer components;

        /// <summary>
        /// Distributes a queue of a site on the thread pool after a message is queued.
        /// </summary>
        private WaitCallback funcDistributeObject;

        #region 初期化
        /// <summary>
        /// Registers with the container first, then runs the same init as the parameterless
        /// constructor.
        /// </summary>
        public QueueManager(IContainer container)
        {
            //Windows.Forms Class Support
            container.Add(this);
            //必須のデザイナ サポート
            InitializeComponent();
            //コンストラクタが複数存在している場合も
            //ファイナライザ上に初期化コードを記述しないでください 
            this.init();
        }
        /// <summary>
        /// 初期化処理(コンストラクタ共通処理)
        /// </summary>
        private void init()
        {
            lib.message.ServiceStateMessage sMsg = new lib.message.ServiceStateMessage();
            // The service starts in STOP; onBeforeDistribute raises BeforeDistribute only in
            // BEFORE_DISTRIBUTION or RUN, so no handler runs until the state changes.
            sMsg.state = ServiceState.STOP;
            this.serviceStateMessage = sMsg;
            threads = new KeyItemProcess();
            // Built once and reused for every thread-pool item that queueMessage schedules.
            funcDistributeObject = new WaitCallback(this.distributeObject);
            defaultQueueTypeClass = new Hashtable();

            // The three keys are fixed for this instance's lifetime; every lookup of the queue
            // tables relies on IdxQueueType not changing.
            IdxQueueType = new IndexCreater().getCreateIndex();
            IdxDistributorId = new IndexCreater().getCreateIndex();
            IdxReadyDistributor = new IndexCreater().getCreateIndex();

            // Socket lifecycle hooks: creation wires up the worker objects; removal currently does
            // nothing.
            SocketCreated += new lib.streaming.StreamingSourceEventHandler(QueueManager_SocketCreated);
            SocketRemoving += new lib.streaming.StreamingSourceEventHandler(QueueManager_SocketRemoving);
        }


        /// <summary>
        /// Parameterless constructor without container registration; it shares init with the
        /// container overload.
        /// </summary>
        public QueueManager()
        {
            //このメソッドはデザイナ サポートに必要 
            //コード エディタで変更しないでください。
            InitializeComponent();
            this.init();
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード 
        private void InitializeComponent()
        {
        }
        #endregion

        #region 公開メソッド


        /// <summary>
        /// セキュアサーバ配布完了通知サービス一覧を取得
        /// </summary>
        /// <param name="a_queue_type"></param>
        /// <returns></returns>
        public IList getReadyDistributionFilters(string a_queue_type)
        {
            IList result = null;

            // There is no local fallback: without a work-queue manager for the type, the result is
            // null.
            UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
            if (wm == null)
            {
                return null;
            }
            else
            {
                return wm.getReadyDistributionFilters(a_queue_type);
            }
        }


        protected virtual Type getDefaultQueueClass(string a_queue_type)
        {
            // A missing key gives null from the Hashtable indexer, and a non-Type value also
            // becomes null through `as`. queueMessage treats either as "no default class".
            return this.defaultQueueTypeClass[a_queue_type] as Type;
        }

        protected void setDefaultQueueClass(string a_queue_type, Type a_type)
        {
            // Hashtable.Add throws ArgumentException for a key already present, so each queue type
            // can be registered only once.
            this.defaultQueueTypeClass.Add(a_queue_type, a_type);
        }

        /// <summary>
        /// キューを取得
        /// </summary>
        /// <param name="a_queue_type">キューの種類</param>
        /// <returns>存在しない場合はnull</returns>
        private QueueList getQueue(string a_site, string a_queue_type)
        {
            // The lookup goes down two levels: type, then site. For example, ("S1", "T") returns
            // null if "T" has no site table or "S1" has no list.
            Hashtable list = (Hashtable)
                 getProperty(IdxQueueType);
            if (list == null)  return null;
            Hashtable siteList = list[a_queue_type] as Hashtable;
            if (siteList == null) return null;
            return (QueueList)siteList[a_site];
        }

        /// <summary>
        /// キューにメッセージを格納する
        /// </summary>
        /// <param name="a_queue_type"></param>
        /// <param name="a_obj"></param>
        public virtual void queueMessage(string a_queue_type, object a_obj)
        {
            // Anything that is not a QueuedMessage is ignored without a report.
            QueuedMessage msg = a_obj as QueuedMessage;
            if (msg == null) return;
            try
            {

                // A work-queue manager for the type takes the message and skips the local tables,
                // but distribution is still scheduled below.
                UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
                if(wm != null)
                {
                    wm.queueMessage(a_queue_type, msg);
                }
                else
                {
                    Hashtable allList = (Hashtable)
                        getValue(IdxQueueType);

                    Type l_default_class = getDefaultQueueClass(a_queue_type);
                    // With no default class the method returns here, so the message is dropped and
                    // no distribution is scheduled.
                    if (l_default_class == null)
                    {
                        //キューの種類が対応するQueueListが規定されていない場合
                        return;
                    }
                    QueueList l_list = null;
                    Hashtable opeSiteList = null;
                    // Missing levels are created on demand: first the site table for the type,
                    // then the QueueList for the site.
                    if (allList.ContainsKey(a_queue_type))
                    {
                        opeSiteList = allList[a_queue_type] as Hashtable;
                    }
                    else
                    {
                        opeSiteList = new Hashtable();
                        allList.Add(a_queue_type, opeSiteList);
                    }
                    if (opeSiteList.ContainsKey(msg.site))
                    {
                        l_list = opeSiteList[msg.site] as QueueList;
                    }
                    else
                    {
                        // The default class is instantiated by full name from its own assembly.
                        // The new list is told its queue type and given the shared worker before
                        // its first enqueue.
                        l_list = (QueueList)l_default_class.Assembly.CreateInstance(l_default_class.FullName);
                        opeSiteList.Add(msg.site, l_list);
                        l_list.setProperty(l_list.IdxQueueType, a_queue_type);
                        l_list.setService("QueueList_Distribute", threads);
                    }
                    l_list.enqueue(msg.obj as IStoreable);
                }
                // Distribution runs later on a pool thread, so returning from queueMessage does
                // not mean the message has been sent.
                ThreadPool.QueueUserWorkItem(funcDistributeObject, new DistributionRequest(msg.site, a_queue_type));
            }
            catch (Exception ex)
            {
                // Failures are reported through sendExceptionMessage and not rethrown to the
                // caller.
                this.sendExceptionMessage(ex);
            }

        }

        /// <summary>
        /// キューから該当メッセージを除く
        /// </summary>
        /// <param name="a_queue_type"></param>
        /// <param name="a_obj"></param>
        public virtual void removeQueuedMessage(string a_queue_type, object a_obj)
        {
            QueuedMessage msg = a_obj as QueuedMessage;
            if (msg == null) return;
            try
            {

                UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
                if (wm != null)
                {
                    // With a manager present, removal is left to it; the local tables are not
                    // touched.
                    wm.removeQueuedMessage(a_queue_type, msg);
                }
                else
                {
                    Hashtable allList = (Hashtable)
                        getValue(IdxQueueType);
                    Hashtable opeSiteList = null;
                    // Any missing level (queue type, site table, site list) ends the removal
                    // without a report.
                    if (allList.ContainsKey(a_queue_type))
                    {
                        opeSiteList = allList[a_queue_type] as Hashtable;
                    }
                    else return;
                    if (opeSiteList == null) return;

                    QueueList l_list = null;
                    if (opeSiteList.ContainsKey(msg.site))
                    {
                        l_list = opeSiteList[msg.site] as QueueList;
                    }
                    else return;
                    if (l_list == null) return;
                    l_list.removeQueue(msg);
                }
            }
            catch (Exception ex)
            {
                this.sendExceptionMessage(ex);
            }

        }


        /// <summary>
        /// メッセージを含むか返す
        /// </summary>
        /// <param name="a_queue_type"></param>
        /// <param name="a_obj"></param>
        public virtual bool containsMessage(string a_queue_type, object a_obj)
        {
            QueuedMessage msg = a_obj as QueuedMessage;
            // Input that is not a QueuedMessage reports true, while every lookup miss below
            // reports false.
            if (msg == null) return true;
            try
            {

                UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
                if (wm != null)
                {
                    return wm.containsMessage(a_queue_type, msg);
                }
                else
                {
                    Hashtable allList = (Hashtable)
                        getValue(IdxQueueType);
                    Hashtable opeSiteList = null;
                    if (allList.ContainsKey(a_queue_type))
                    {
                        opeSiteList = allList[a_queue_type] as Hashtable;
                    }
                    else return false;
                    if (opeSiteList == null) return false;

                    QueueList l_list = null;
                    if (opeSiteList.ContainsKey(msg.site))
                    {
                        l_list = opeSiteList[msg.site] as QueueList;
                    }
                    else return false;
                    if (l_list == null) return false;
                    return (l_list.containsQueue(msg));
                }
            }
            catch (Exception ex)
            {
                // After an exception is reported, control falls through to return false.
                this.sendExceptionMessage(ex);
            }
            return false;

        }

        /// <summary>
        /// 配布配信先でのフィルタを設定
        /// </summary>
        /// <param name="a_id">配布配信先</param>
        /// <param name="a_queue_type">キューの種類</param>
        /// <param name="a_filter">フィルタ</param>
        public void setDistributionFilter(string a_id, string a_queue_type, DistributionFilter a_filter, bool a_ready)
        {
            // Overload without a callback; it passes null on.
            setDistributionFilter(a_id, a_queue_type, a_filter, null, a_ready);
        }

        public void setDistributionFilter(string a_id, string a_queue_type, DistributionFilter a_filter, DistributionCallback a_callback, bool a_ready)
        {
            Hashtable allList = (Hashtable)
                getValue(IdxQueueType);

            MessageQueue wq = OtherQueue.Instance;
            // a_id serves as both the destination and the receiver of the split. The callback
            // adapter drops the third onResponse parameter. The null-conditional calls make a null
            // a_callback a no-op.
            wq.splitQueue(queueType: a_queue_type, destId: a_id, ready: a_ready, receiver: a_id,
                    a_filter, new MessageCallback()
                    {
                        onTimeout = a_callback?.onTimeout,
                        onResponse = delegate (QueuedMessage message, DateTime timestamp, object parameter)
                        {
                            a_callback?.onResponse?.Invoke(message, timestamp);
                        }
                    }

                );


        }
        /// <summary>
        /// The filter argument is not consulted; the result is true for any input.
        /// </summary>
        private bool isAllSiteDistributionFilter(DistributionFilter a_filter)
        {
            return true;
        }


        private lib.info.BaseSearchTableRow<Distributor> getDistributorRow(string a_id)
        {
            try
            {


                lib.ds.info DS = new lib.ds.info();

                Hashtable param = new Hashtable();
                param.Add("ID", a_id);
                // The WHERE fragment starts with a space and then gains " AND " plus the server
                // query. ID is passed as a parameter rather than placed in the text.
                String la_where = " ";

                la_where += " AND " + this.getServerQuery(DS.Distributor);
                lib.ds.infoTableAdapters.DistributorTable0TableAdapter adapter = new lib.ds.infoTableAdapters.DistributorTable0TableAdapter();
                SupportFunctions.fillAdapter(adapter);
                adapter.FillBy(DS.Distributor, la_where, param);
                // Only the first matching row is wrapped; no match, or any exception, yields null.
                if (DS.Distributor.Rows.Count == 0) return null;
                BaseSearchTableRow<Distributor> row = new BaseSearchTableRow<Distributor>(DS.Distributor[0]);
                return row;
            }
            catch (Exception ex)
            {
                this.sendExceptionMessage(ex);
            }
            return null;
        }
        /// <summary>
        /// 配布配信先での配布完了状況を変更
        /// </summary>
        /// <param name="a_id"></param>
        /// <param name="a_ready"></param>
        public void setReady(string a_id, bool a_ready)
        {


            MessageQueue othQueue = OtherQueue.Instance;

            var msgs = othQueue.getQueuedMessages().Where(o =>
            {
                // Only filters for this id whose Ready flag is the opposite of the request are
                // selected. For example, a_ready true picks filters now false, so filters already
                // in the requested state are skipped.
                return o.obj is DistributionFilter f && f.Id == a_id && f.Ready == !a_ready;
            }).ToArray();

            var queues = msgs.Select(o =>
                        {
                            DistributionFilter filter = (DistributionFilter)o.obj;
                            // Each selected filter contributes its QueueName; these names become
                            // the queues processed below.
                            return filter.QueueName;
                        }).ToArray();

            foreach (var queue in queues)
            {

                MessageQueue wq = OtherQueue.Instance;

                MessageCallback callback = new MessageCallback()
                {
                    onResponse = delegate (QueuedMessage message, DateTime timestamp, object parameter)
                    {
                        DistributionFilter filter = (DistributionFilter)message.obj;
                        // For each filter split out, a SET_READY_DISTRIBUTION message carrying its
                        // Lotno is queued on that queue. The work-queue manager for the filter's
                        // queue type is then given the requested ready state for that site.
                        var msg = new QueueManagerMessage(QueueManagerMessage.SET_READY_DISTRIBUTION_MSG, site: QueueUtility.Default);
                        msg.param = filter.Lotno;
                        // The queue name is used as the queue type for queueMessage. That message
                        // then goes either to a work-queue manager or to the local tables for that
                        // name.
                        this.queueMessage(queue, msg);
                        this.setReadyDistribution(filter.QueueName, filter.QueueType, a_ready);
                    }
                };

                // The same predicate as the selection above is applied inside each queue, and the
                // callback runs once for each filter split out.
                wq.splitQueue(queue, o => o.obj is DistributionFilter f && f.Id == a_id && f.Ready == !a_ready, callback);
            }
        }


        /// <summary>
        /// 配布配信先での全配布完了状況を変更
        /// </summary>
        /// <param name="a_site"></param>
        /// <param name="a_queue_type"></param>
        private void setReadyDistribution(string a_site, string a_queue_type, bool a_ready)
        {
            // When the queue type has no work-queue manager, the ready state change is silently
            // skipped.
            UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
            if (wm != null)
            {
                wm.setReady(a_site, a_queue_type, a_ready);

            }
        }

        /// <summary>
        /// Intentionally empty, so every debugOut call in this class, including those in exception
        /// handlers, produces no output.
        /// </summary>
        private void debugOut(object a_msg, params object[] a_param)
        {
        }
        #endregion

        #region イベント
        /// <summary>
        /// 配布直前イベントの発生させるメソッド
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        protected virtual void onBeforeDistribute(QueueManagerEventArgs e)
        {
            //配布直前の状態だった場合イベントデリゲータを呼ぶ
            if ((this.serviceState == ServiceState.BEFORE_DISTRIBUTION
                || this.serviceState == ServiceState.RUN))
            {
                // The event is raised only in the two states checked above; in any other state
                // handlers never see the arguments, so defaults apply.
                lib.util.SupportFunctions.safeInvokeEvent(BeforeDistribute, this, e);
            }

        }


        /// <summary>
        /// 配布時に防ぎたいものを除外した後の配布なのか調査
        /// </summary>
        /// <param name="l_queue"></param>
        /// <param name="a_queue_type"></param>
        /// <returns></returns>
        protected virtual int GetSpecialPositionCount(QueueList l_queue, string a_queue_type)
        {
            // The base returns 0; subclasses may override it.
            return 0;
        }

        /// <summary>
        /// Runs distribution synchronously on the caller's thread, unlike the pool path used by
        /// queueMessage.
        /// </summary>
        private void distributeObject(string a_site, string a_queue_type)
        {
            this.distributeObject(new DistributionRequest(a_site, a_queue_type));
        }



        /// <summary>
        /// キュー配布メソッド
        /// </summary>
        private void distributeObject(object a_state)
        {
            // The state object must be a DistributionRequest; the direct cast throws
            // InvalidCastException otherwise.
            DistributionRequest   dr = (DistributionRequest)a_state;
            string a_site = dr.site;
            string a_queue_type = dr.queueType;

            QueueList l_queue = this.getQueue(a_site, a_queue_type);

            UserWorkQueueManager wm = WorkQueueManager.findWorkQueueManager(a_queue_type);
            // l_procs is null when there is no manager. It is only checked to decide whether there
            // is anything to distribute.
            Queue<lib.message.StoreableProc> l_procs = wm?.distributionProcQueue(dr);


            if (l_queue == null && l_procs == null)
            {
                return;
            }


            //配布直前のイベントを呼ぶ
            var ev = new QueueManagerEventArgs();
            // Handlers may cancel the distribution, supply their own DistributionMessage, add a
            // filter or change the removal flags.
            this.onBeforeDistribute(ev);
            if (ev.cancelDistribution)
            {
                return;
            }

            int l_len = 0;
            DistributionMessage l_msg = ev.distributeMsg;
            if (l_queue != null)
            {
                l_len= l_queue.Count;
            }

            // Without a handler-supplied message, the capacity is the item count plus the items
            // whose param is a ProcMessage named "SQLUpdateSiteMessage". For example, 5 items, 2
            // of them of that kind, give 7.
            if (l_msg == null)
            {
                int l_len2 = 0;
                for (int i = 0; i < l_len; i++)
                {
                    QueueMessage lo_ps = (QueueMessage)l_queue.getQueue(i);
                    if (lo_ps.param is ProcMessage l_lo_ps && l_lo_ps.proc == "SQLUpdateSiteMessage")
                    {
                        l_len2++;
                    }
                }

                if (l_msg == null)
                    l_msg = new DistributionMessage(l_len + l_len2, new ArrayList());
            }

            if (l_queue != null)
            {
                // A snapshot with ToList is iterated, and any item present sets removeQueueItem.
                // An empty queue leaves the flag as the handler left it (false by default).
                foreach (var step in l_queue.ToList())
                {
                    l_msg.objects.Add(step.param);
                    ev.removeQueueItem = true;
                }
            }
            
            if(ev.distributionFilter != null)
                l_msg.filters.Add(ev.distributionFilter);
            if (l_msg.filters.Count < 1)
            {
                // Used only when no filter was added; `as ArrayList` gives null if the returned
                // list is another IList type or is null.
                l_msg.filters = this.getReadyDistributionFilters(a_queue_type) as ArrayList;
            }

            //メッセージ作成
            QueueManagerMessage lo_msg = new QueueManagerMessage(QueueManagerMessage.DISTRIBUTE_MSG, "", a_site);
            lo_msg.param = l_msg;

           
            //配布処理
            if(l_queue is DistributeCommunicationMessageQueueList d_l_queue)
            {
                // Only a DistributeCommunicationMessageQueueList sends here; other list types, or
                // a missing list, send nothing from this method.
                d_l_queue.sendMessage(new QueuedMessage(a_queue_type, a_site, l_msg));
            }
    

            debugOut(ev.removeQueueItem);

            // Removal is queued only for sites that are valid GUIDs. Because it goes through
            // queueMessage under ALL, it schedules another distribution pass for that site and
            // ALL.
            if (ev.removeQueueItem && lib.util.SupportFunctions.isValidGuid(a_site))
            {
                //キュー削除
                lo_msg = new QueueManagerMessage(QueueManagerMessage.REMOVE_AFTER_DISTRIBUTE_MSG, "", a_site);
                lo_msg.param = a_queue_type;
                this.queueMessage(QueueUtility.ALL,lo_msg);
            }
            //配送先の配送リストを除外
            if (ev.removeReadyDistributor && lib.util.SupportFunctions.isValidGuid(a_site))
            {
                // This message is queued under the ALL queue type so the ready-distributor entry
                // is removed.
                lo_msg = new QueueManagerMessage(QueueManagerMessage.UNSET_DISTRIBUTION_READY_MSG,
                    "", SystemConfig.getDefaultSite());
                // The message itself is addressed to the default site, while its param names the
                // site just distributed.
                lo_msg.param = a_site;
                this.queueMessage(QueueUtility.ALL, lo_msg);
            }
        }
        #endregion

        #region スレッド
        public virtual void connectServerService()
        {
            // Missing or differently typed DataStore service makes the `as` cast null and the .Ds
            // access throw NullReferenceException.
            info.infoDS ds = (this.getService("DataStore") as info.infoClient.DataStoreProxyImpl).Ds;
        }

        private void QueueManager_SocketCreated(object sender, lib.streaming.StreamingSourceEventArgs e)
        {
            // The unboxing cast requires an IsValid bool on the socket. Invalid sockets get no
            // worker objects.
            bool isValid = (bool)
             e.socket.getProperty("IsValid");

            if (!isValid)
            {
                return;
            }



            //名前（通信先が返してくるIDから、ハッシュテーブルを検索して取り出す）			
            NamedHashtableList namedlist = (NamedHashtableList)
                getProperty("OutwardQueueList");

            string serverName;

            try
            {
                // If the server name cannot be read, it falls back to "", so all such sockets
                // share the "" entry.
                serverName = (string)
                    e.socket.getProperty(e.socket.IdxServerQueueManager);
            }
            catch
            {
                serverName = "";
            }

            // The name is added first so that GetNamedHashtable can return that server's table.
            namedlist.Add(serverName);
            var hashtable = namedlist.GetNamedHashtable(serverName);


            debugOut(hashtable.Count);

            IList functionTable = lib.batch.QueueManagerBatch.CreateFunctionTable();
            //受信用スレッド
            lib.socket.SocketReceiver l_lo_sr = new lib.socket.SocketReceiver(e.socket, functionTable, threads);
            l_lo_sr.setProperty(l_lo_sr.IdxDebug, this.getProperty(this.IdxDebug));
            l_lo_sr.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));

            var parent_service = this.getService("SiteManager");
            if (parent_service != null)
                l_lo_sr.setService("SiteManager", parent_service);
            lib.socket.SocketSender l_lo_ss = new lib.socket.SocketSender(e.socket, threads);
            l_lo_ss.setProperty(l_lo_ss.IdxDebug, this.getProperty(this.IdxDebug));
            l_lo_ss.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));

            lib.socket.SocketSender l_lo_ss2 = new lib.socket.SocketSender(e.socket, threads);
            l_lo_ss2.setProperty(l_lo_ss2.IdxDebug, this.getProperty(this.IdxDebug));
            l_lo_ss2.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));

            lib.socket.SocketUploader l_lo_su = new lib.socket.SocketUploader(e.socket, threads);
            l_lo_su.setProperty(l_lo_su.IdxDebug, this.getProperty(this.IdxDebug));
            l_lo_su.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));


            // Workers are listed under fixed keys before anything below can fail, so they stay
            // listed even if the try block exits early.
            hashtable.Add("Receiver", l_lo_sr);
            hashtable.Add("Sender", l_lo_ss);
            hashtable.Add("MessageRelaySender", l_lo_ss2);
            hashtable.Add("Uploader", l_lo_su);
            l_lo_sr.setService("QueueManager", this);
            l_lo_sr.setService("IW_Receiver", l_lo_sr);
            l_lo_sr.setService("IW_Sender", l_lo_ss);
            l_lo_sr.setService("TransportLayer", l_lo_sr);
            l_lo_sr.setService("ConnectionHistory", this.getService("ConnectionHistory"));
            l_lo_sr.setService("MySelfInfoManager", this.getService("MySelfInfoManager"));

            l_lo_ss.setService("QueueManager", this);
            l_lo_ss.setService("IW_Receiver", l_lo_sr);
            l_lo_ss.setService("PauseControl", this.getService("PauseControl"));

            l_lo_ss2.setService("QueueManager", this);
            l_lo_ss2.setService("IW_Receiver", l_lo_sr);
            l_lo_ss2.setService("PauseControl", this.getService("PauseControl"));

            l_lo_su.setService("QueueManager", this);
            l_lo_su.setService("IW_Receiver", l_lo_sr);

            // Containers the receiver has not yet applied are taken over by this service.
            this.applyContainer(l_lo_sr.getNotAppliedContainer());
            // The second sender is the main sender's only transport layer, which matches its
            // "MessageRelaySender" key.
            l_lo_ss.setTransportLayers(new ISocketTransportLayer[] { l_lo_ss2 });
            try
            {
                // One condition object is paired with both the receiver and the main sender, and
                // it is listed under both condition keys.
                lib.socket.SocketCondition l_lo_sc = new lib.socket.SocketCondition(
                    e.socket, threads);

                l_lo_sr.setProperty(l_lo_sr.IdxDebug, this.getProperty(this.IdxDebug));
                l_lo_sr.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));
                l_lo_sc.setProperty(l_lo_sc.IdxDebug, this.getProperty(this.IdxDebug));
                l_lo_sc.setProperty(HasProperty.IdxErrorHandling, this.getProperty(HasProperty.IdxErrorHandling));


                l_lo_sc.setProperty("IW_Sender", l_lo_ss);
                l_lo_sc.setProperty("IW_Receiver_Name", "Receiver");
                l_lo_sc.setProperty("IW_Sender_Name", "Sender");
                // These use the condition object that is added as ConditionReceiver and
                // ConditionSender further down.
                l_lo_sr.setService("IW_PauseControl",
                    l_lo_sc);
                l_lo_sc.setService("IW_PauseControl", l_lo_sr);


                l_lo_ss.setService("IW_PauseControl",
                    l_lo_sc);
                l_lo_sc.setService("IW_PauseControl", l_lo_ss);


                // The receiver and main sender are paused before any worker starts; the uploader
                // and relay sender are not paused here.
                l_lo_sr.doPause();
                l_lo_ss.doPause();

                hashtable.Add("ConditionReceiver", l_lo_sc);
                hashtable.Add("ConditionSender", l_lo_sc);

                // Start order: uploader, then main sender, then receiver.
                l_lo_su.senderStart();
                l_lo_ss.senderStart();
                l_lo_sr.receiveStart();
            }
            catch (Exception ex)
            {
                // The failure goes to the empty debugOut, so it leaves no trace, and workers
                // already listed stay in the table.
                this.debugOut(ex);
                return;
            }
        }

        /// <summary>
        /// Removal has no cleanup here; entries added on creation remain.
        /// </summary>
        private void QueueManager_SocketRemoving(object sender, lib.streaming.StreamingSourceEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// </summary>
        /// キュー配布メッセージ
        /// 
        /// 役割：　キュー配布メソッドにて使用される、操作を実行する情報を格納する
        /// 
        /// サイト、　キューの種類（工区毎など）が格納される
        /// 
        public class DistributionRequest
        {
            /// <summary>
            /// Set only in the constructor and exposed through read-only properties, so a request
            /// cannot change after it is queued.
            /// </summary>
            private string _site;
            private string _queueType;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="a_site"></param>
            /// <param name="a_queue_type"></param>
            /// 
            public DistributionRequest(string a_site, string a_queue_type) {
                _site = a_site;
                _queueType = a_queue_type;
            }

            /// <summary>
            /// キュー配布メッセージサイト
            /// </summary>
            public string site {
                get {
                    return _site;
                }
            }

            /// <summary>
            /// キュー配布メッセージキュー
            /// </summary>
            public string queueType {
                get {
                    return _queueType;
                }
            }
        }
    }
}
