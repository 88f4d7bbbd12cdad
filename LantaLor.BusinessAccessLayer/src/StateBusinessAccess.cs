/*
 * State business access: the generic int-keyed CRUD from the base, plus two tag-existence checks
 * that forward their arguments to the matching IStateDataAccess methods.
 */
using LantaLor.BusinessAccessLayer.Abstracts;
using LantaLor.BusinessAccessLayer.Contracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Contracts;

namespace LantaLor.BusinessAccessLayer
{
    public class StateBusinessAccess : BusinessAccess<State, int>, IStateBusinessAccess
    {
        /// <summary>
        /// Kept apart from the base field because only this typed reference exposes the tag checks.
        /// </summary>
        private readonly IStateDataAccess _repository;

        #region Constructor(s)

        public StateBusinessAccess(IStateDataAccess repository): base(repository)
        {
            _repository = repository;
        }

        #endregion

        #region Public Method(s)
        public virtual Result<bool> IsTagExistsV1(string tagname, int id)
        {
            return _repository.IsTagExistsV1(tagname, id);
        }

        public virtual Result<bool> IsTagExists(string tagname, int id)
        {
            return _repository.IsTagExists(tagname, id);
        }
        #endregion
    }
}
