/// <summary>
/// Type of ExamProvider's unused field otb.
/// </summary>
public class QuestionBank {
}
