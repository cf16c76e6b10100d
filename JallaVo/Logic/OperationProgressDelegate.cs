/*
 * Handler shape for progress reports: the sender plus a ProgressInfoEventArgs.
 */
namespace JallaVo.Logic {
	public delegate void OperationProgressDelegate(object sender, ProgressInfoEventArgs e);
}
