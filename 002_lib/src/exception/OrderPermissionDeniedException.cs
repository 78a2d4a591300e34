using System;
using System.Runtime.Serialization;

namespace lib.exception {
	/// <summary>
	/// 주문 권한 없음
	/// </summary>
	[Serializable]
    public class OrderPermissionDeniedException : AppException {
		/// <summary>
		/// constructor
		/// </summary>
		public OrderPermissionDeniedException() { }

		/// <summary>
		/// 직렬화에 필요한 정보를 가져옵니다.
		/// </summary>
		/// <param name="info">직렬화 정보를 갖고 있는 인스턴스</param>
		/// <param name="context">정보에 대한 원본이나 대상에 대한 문맥 정보</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Adds no fields, so the base class alone fills the serialization data. A field added
			// here must also be written here and read back in a deserialization constructor.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// 다국어 처리
		/// </summary>
		/// <returns> 
		/// 사용자의 언어와 같이 구동되어질 예외메시지 리턴 
		/// 일부 특별하게 등록된 예외코드인 경우 예외에 대한 메세지 리턴 
		/// 그외 정상에러코드 일경우 에러메시지 리턴
		/// 그외 비정상에러코드일 경우 공급사시스템의 새로운 버젼이 웹버젼을따라가지 못한 경우 또는 알수없는 에러메시지입니다.[비정상에러코드]
		/// </returns>
		public override string getLocalizedExceptionMessage(string a_language)
		{
			// Passes the language code straight to the base class, so this type has no message of
			// its own and gets whatever the base lookup gives.
			return base.getLocalizedExceptionMessage(a_language);
		}
	}
}
