/*
 * Listens on a message queue and runs each received transaction against a server database engine,
 * sending the result back on the "qout" queue. On its first call, initSession builds a
 * ServerDataAccessCollection with one session, one listener and one ServerDataAccessService per
 * thread. Each listener hands incoming messages to its processor's protser instead of handling
 * them on the receiving thread. For every message, procTransaction re-reads the database
 * configuration, creates the engine on first use, resets its connection info and preloads lookup
 * and table data before running the transaction. The semaphore thmgr is released once per
 * processed message, and waitAllThread counts those releases.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using lib.util;

namespace lib.data {
  public class MQServerDataAccessService : lib.mq.MQListener {
    private IServerDBEngine dbEngine;
    private ServerDataAccessCollection serverCollection;
    String userConfigFile;
    String dbConfigFile;
    String processingConfigFile;
    Int32 threadCount;
    Stopwatch stopwatch;
    Semaphore thmgr;
    /// <summary>
    /// Copies the queue and database settings onto the base listener. msgList starts empty and
    /// later holds the preloaded lookup tables, keyed by lookup key.
    /// </summary>
    public MQServerDataAccessService(String a_username,String a_password, String a_databaseConnectInfo,String a_queueMgrHost,Int32 a_queueMgrPort,String a_channel,String a_inQueue, String a_outQueue) {
      base.username = a_username;
      base.password = a_password;
      base.databaseConnectInfo = a_databaseConnectInfo;
      base.queueMgr = a_queueMgrHost;
      base.queuePort = a_queueMgrPort;
      base.channel = a_channel;
      base.inQueue = a_inQueue;
      base.outQueue = a_outQueue;
      base.msgList = new System.Collections.Hashtable();
      base.intervalMS = 500;
      stopwatch = new Stopwatch();
    }

    public void waitAll() {
      for (int i = 0; i< threadCount; i++) {
        thmgr.Release();
      }
    }

    /// <summary>
    /// Blocks until the semaphore has been released threadCount times, for example by threadCount
    /// finished calls to procTransaction. waitAll releases the same number of slots in one go.
    /// </summary>
    public void waitAllThread() {
      for (int i = 0; i< threadCount; i++) {
        thmgr.WaitOne();
      }
    }

    public void stop() {
    }

    public IServerDBEngine getDBEngine() {
      return dbEngine;
    }

    public void initNativeJMSsession() {
      
    }


    public override void initSession() {
      // The collection is created only on the first call, so later calls reopen sessions on the
      // same listeners and processors instead of creating new ones.
      if (serverCollection == null) {
        serverCollection = new ServerDataAccessCollection(this);
      }
      serverCollection.initSession();
    }

    public void procTransaction(lib.mq.Message msg, lib.mq.MQueueSession session) {
      // Server side
      if (dbConfigFile == null) {
        String svrConfDir = Util.getSvrConfigDirectory();
        string[] files = System.IO.Directory.GetFiles(svrConfDir, "*_dbconfig_1.xml", System.IO.SearchOption.AllDirectories);
        if (files.Length > 0) {
          dbConfigFile = System.IO.Path.GetFullPath(files[0]);
        }
        if (dbConfigFile == null) {
          throw new Exception("Cannot find db config file in " + svrConfDir);
        }
      }
      if (processingConfigFile == null) {
        processingConfigFile = Util.getSvrProcessingPropertyFilePath();
      }
      if (processingConfigFile != null) {
        ServerProcessingConfigAttribute inst = PropertyReader.read(new ServerProcessingConfigAttribute(), processingConfigFile);
      }
      // The database configuration is read again for every message, so edits to that file take
      // effect on the next transaction.
      DbConnectionInfoConfigAttribute attr = PropertyReader. read(new DbConnectionInfoConfigAttribute(), dbConfigFile);
      // The engine and its server-service connection are set up once. The connection info is then
      // reset on every message from the freshly read file.
      if (dbEngine == null) {
        dbEngine = new ServerDBEngine();

        dbEngine.connectServerService();
      }

      dbEngine.setSystemConnectionInfo(attr.systemConnectionInfo);
      dbEngine.resetSiteConnectionInfo();
      Int64 start = stopwatch.ElapsedMilliseconds;
      Util.log("Preload Lookup and Query Data ... T["+msg.threadno+"][" + start + "]");
      // Each lookup table is stored in the shared msgList under its lookup key, replacing the
      // table from the previous message. The table queries that follow are run, but their return
      // values are not kept.
      foreach (System.Collections.DictionaryEntry entry in attr.lookupSQLMapping) {
        lib.data.ParameterRow row = new lib.data.ParameterRow();
        this.msgList[entry.Key] = dbEngine.retrieveLookupTable(Util.CO_SYSTEM_SITE, (String)entry.Key,  row, null);
      }

      foreach (System.Collections.DictionaryEntry entry in attr.tableSQLMapping) {
        dbEngine.retrieveTable(Util.CO_SYSTEM_SITE, (String)entry.Key, null, null);
      }
      Int64 end = stopwatch.ElapsedMilliseconds;
      Util.log("2nd Level Lookup Data ... Preload Completed T[" + msg.threadno + "][" + end + "][" + (end - start) + "]");


      lib.mq.Queue queue = this.queueMgr.getQueue("qout");

      lib.data.Transaction transactionObj = (lib.data.Transaction)msg.getMessage();

      // The request is serialized into the reply before processing, so if processing throws, the
      // failure reply still carries the transaction as it arrived.
      byte[] b = transactionObj.serializeTransaction();
      System.Data.Linq.Binary binData = new System.Data.Linq.Binary(b);
      lib.mq.Message newMsg = new lib.mq.Message();
      newMsg.destination = "qout";
      newMsg.syncId = msg.syncId;
      newMsg.status = msg.status;
      try {
        newMsg.setMessageRPC(transactionObj.remoteClass, transactionObj.funcName, binData);
        if (transactionObj != null) {

          transactionObj.setDbEngine(dbEngine);

          transactionObj.preProcessing();
          transactionObj.process();
          transactionObj.postProcessing();


          object funcRet = transactionObj.getResult();

          // After post-processing the transaction is serialized again, so the reply carries the
          // state that processing left in it.
          b = transactionObj.serializeTransaction();
          binData = new System.Data.Linq.Binary(b);
          newMsg.setMessageRPC(transactionObj.remoteClass, transactionObj.funcName, binData);
        }

        // The reply is tagged by serializing the bytes of "pdba" into it; the failure path uses
        // "pdbafail" instead.
        lib.util.Util.serializeInto(newMsg, System.Text.Encoding.Default.GetBytes("pdba"));

        queue.send(newMsg);

        // must commit to prevent duplicate message recevied
        commitReceiveMessage();

      } catch (Exception err) {
        Util.logError(err);
        Util.serializeInto(newMsg, System.Text.Encoding.Default.GetBytes("pdbafail"));
        // On failure the receive is committed before sending, the reverse of the success order, so
        // the message counts as received even if the send then throws.
        commitReceiveMessage();
        queue.send(newMsg);
      }
      finally{
      }
      // Reached only when no exception escapes the steps above; it pairs with the waits in
      // waitAllThread.
      thmgr.Release();
    }
      
    public class ServerDataAccessCollection {
      private ServerMessageListener[] listeners;
      private ServerDataAccessService[] processers;
      private lib.mq.MQueueSession[] mqsession;
      
      /// <summary>
      /// The arrays are sized from the owner's threadCount. Processor i is numbered i+1, and each
      /// listener is wired to the processor and session at the same index before the session is
      /// told to use that listener.
      /// </summary>
      public ServerDataAccessCollection(MQServerDataAccessService a_owner) {
        listeners = new ServerMessageListener[a_owner.threadCount];
        processers = new ServerDataAccessService[a_owner.threadCount];
        mqsession = new lib.mq.MQueueSession[a_owner.threadCount];
        for (int i = 0; i < a_owner.threadCount; i++) {
          processers[i] = new ServerDataAccessService(a_owner,i+1);
          mqsession[i] = a_owner.createQSession();
          listeners[i] = new ServerMessageListener(processers[i],mqsession[i]);
          mqsession[i].setMessageListener(listeners[i]);
        }
      }

      public void registerMessageListener() {
      }

      public void initSession() {
        for (int i = 0; i < processers.Length; i++) {
          // For each index, the session is opened and given appId "pdba" before its listener
          // starts it. The processor receives the session before its proc is started.
          mqsession[i].openSession();
          mqsession[i].appId = "pdba";
          
          listeners[i].start();
          processers[i].mqsession = mqsession[i];
          processers[i].proc.start();
        }


      }


    }

    public class ServerMessageListener : lib.mq.MessageListener {
      private ServerDataAccessService procService;
      private lib.mq.MQueueSession mqsession;


      public ServerMessageListener(ServerDataAccessService a_procService,lib.mq.MQueueSession a_mqsession) {
        procService = a_procService;
        mqsession = a_mqsession;
      }

      public void onMessage(lib.mq.Message msg) {
        // The message is handed to the processor's protser rather than processed in this callback.
        procService.protser.put(msg);
      }
      public void start() {
        mqsession.start();
      }
    }
  }
}
