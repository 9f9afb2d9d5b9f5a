using BeldeNia;

namespace BeldeNiaApp
{
  /// <summary>
  /// One open file: its job, its editor and the ids of the machine and tool database it uses.
  /// </summary>
  public class jobGUI
  {
    public int machId;
    public int dbtId;
    public ncJob jobNc;
    public JobEdit jobEdit;

    public jobGUI(int machid, int dbtid, ncJob jobnc, JobEdit jobedit)
    {
      machId = machid;
      dbtId = dbtid;
      jobNc = jobnc;
      jobEdit = jobedit;
    }
  }
}
