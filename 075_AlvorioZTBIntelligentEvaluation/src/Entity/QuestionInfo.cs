namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
  /// <summary>
  /// A question raised about a file, keyed by RowGuid.
  /// </summary>
  public  class QuestionInfo
    {
      /// <summary>
      /// 提问的文件文本
      /// </summary>
      public string Title { get; set; }
      /// <summary>
      /// 提问Guid
      /// </summary>
      public string RowGuid { get; set; }
    }
}
