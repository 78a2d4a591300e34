using System;
using lib.queue;
namespace lib.queue
{
	/// <summary>
	/// QueueMessageManagerに対応したイベント引数
	/// </summary>
	public class QueueManagerEventArgs : EventArgs
	{

        /// <summary>
        /// キューを削除するかどうか
        /// </summary>
        public bool removeQueueItem = false;

        /// <summary>
        /// 配送リストを削除するかどうか
        /// </summary>
        public bool removeReadyDistributor = true;

        /// <summary>
        /// 配布を中止するかどうか
        /// </summary>
        public bool cancelDistribution = false;

        /// <summary>
        /// 配布するメッセージ
        /// </summary>
        public DistributionMessage distributeMsg = null;

        /// <summary>
        /// 配布条件
        /// </summary>
        public DistributionFilter distributionFilter = null;

    }
}
