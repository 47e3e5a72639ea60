namespace IxviTo
{
    /// <summary>
    /// 与协同客户端交换的消息（log.json / EtbpInfoByObject.json）：TaskName 任务名，ParamData 参数（JSON 字典），
    /// Message 结果码（1 成功，0 失败），Content 结果文本或异常信息。
    /// </summary>
    public class InteraInfo
    {
        public int Message { get; set; }
        public string TaskName { get; set; }
        public string ParamData { get; set; }
        public string LogFilePath { get; set; }
        public string Content { get; set; }
    }
}
