/*
 * Uploads the player's locally stored integer progress to PlayFab user data in blocks of at most
 * ten keys, one request at a time. BeginSave builds the key list (gems, last opened level,
 * remove_ads, then one star key per level up to LastOpenedLevel), takes the first block and sends
 * it. Each success callback then takes the next block until the list is empty. A failed block is
 * resent up to two more times before the whole save fails. A full success marks the data as
 * migrated, and then either restarts the save if QueueResave was called meanwhile or runs the
 * optional success callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

public class SaveAttempt
{
    /// <summary>
    /// With LastOpenedLevel 25 there are 3 + 25 = 28 keys, sent as blocks of 10, 10 and 8 in three
    /// requests.
    /// </summary>
    private const int MAXIMUM_KEYS_PER_SAVE_REQUEST = 10;
    /// <summary>
    /// Attempts count from 0 and a retry happens while the count is below this, so each block is
    /// sent at most three times: once, then retries at counts 0 and 1.
    /// </summary>
    private const int MAXIMUM_SAVE_REQUEST_ATTEMPTS = 2;
    /// <summary>
    /// Holds the keys in send order; each block takes its keys from the front.
    /// </summary>
    private LinkedList<string> _keysForDataLeftToSave = new LinkedList<string>();
    private Dictionary<string, string> _currentDataToSave = new Dictionary<string, string>();

    // Keep track of taking multiple attempts on chunks of data to save out
    private bool _immediatelyTriggerAnotherSave;
    /// <summary>
    /// Reset for each new block, so every block gets its own retries.
    /// </summary>
    private int _currentRequestAttemptNumber;

    // Optional callbacks
    private readonly Action _successCallback;
    private readonly Action _failureCallback;

    public SaveAttempt(Action successCallback = null, Action failureCallback = null)
    {
        _successCallback = successCallback;
        _failureCallback = failureCallback;
    }

    public AccountSaveState SaveState { get; private set; }

    // --- Saving out User Data
    public void BeginSave()
    {
        // A call while blocks are still pending only logs a warning; AccountManager.Save calls
        // QueueResave in that case instead.
        if(false == SaveState.CanSave())
        {
            Debug.LogWarning(string.Format("{0}.BeginSave(), can't save while in state = '{1}'", ToString(), SaveState.ToString()));
            return;
        }

        SaveState = AccountSaveState.UpdateRequest_FirstBlock;
        // The key list is fixed when the save starts, but values are read as each block is built,
        // so a value changed between blocks is sent at its newer value.
        GenerateKeysToUpdate();
        GenerateNextDataUpdate();
        SendUpdateRequest();
    }

    public void QueueResave()
    {
        _immediatelyTriggerAnotherSave = true;
    }

    /// <summary>
    /// Assembles the list of keys for currently saved data into _keysForDataLeftToSave
    /// </summary>
    private void GenerateKeysToUpdate()
    {
        _keysForDataLeftToSave.Clear();
        _keysForDataLeftToSave.AddLast(AccountManager.PLAYER_GEMS_KEY);
        _keysForDataLeftToSave.AddLast(AccountManager.PLAYER_LAST_OPENED_LEVEL_KEY);
        _keysForDataLeftToSave.AddLast(AccountManager.PLAYER_remove_ads);

        for (int i = 1; i <= AccountManager.Instance.LastOpenedLevel; i++)
        {
            string starCountKey = AccountManager.Instance.GetStarCountKeyByLevel(i);
            _keysForDataLeftToSave.AddLast(starCountKey);
        }
    }

    private void GenerateNextDataUpdate()
    {
        _currentDataToSave.Clear();

        for (int i = 0; i < MAXIMUM_KEYS_PER_SAVE_REQUEST; ++i)
        {
            if(_keysForDataLeftToSave.Count > 0)
            {
                // A key that was never written reads as 0 and is sent as "0".
                string key = _keysForDataLeftToSave.First.Value;
                _keysForDataLeftToSave.RemoveFirst();

                // Assume everything saved on the client as integers
                _currentDataToSave[key] = PlayerPrefs.GetInt(key).ToString();
            }
            else
            {
                break;
            }
        }

        _currentRequestAttemptNumber = 0;
    }

    private void SendUpdateRequest()
    {
        // The request holds the current block dictionary, which changes only when the next block
        // is built, so a retry resends the same block unchanged.
        UpdateUserDataRequest updateUserDataRequest = new UpdateUserDataRequest { Data = _currentDataToSave };
        PlayFabClientAPI.UpdateUserData(updateUserDataRequest, onBlockSaveSuccess, onBlockSaveFailure);
    }

    private void onBlockSaveSuccess(UpdateUserDataResult updateUserDataResult)
    {
        // Start new save if there are more keys to save out
        if(_keysForDataLeftToSave.Count > 0)
        {
            // Save out next chunk of data to user
            SaveState = AccountSaveState.UpdateRequest_NextBlock;
            GenerateNextDataUpdate();
            SendUpdateRequest();
        }
        else
        {
            // Yay, full successful save!
            SaveState = AccountSaveState.Success;
            // Setting this lets AccountManager.Save upload from now on.
            AccountManager.Instance.IsDataMigrated = true;

            if(_immediatelyTriggerAnotherSave)
            {
                // A resave had been queued up while this was going, do it at the next possibility
                BeginSave();
                // The flag is cleared after BeginSave returns. The success callback is skipped
                // here and runs only when a later full success finds no resave queued.
                _immediatelyTriggerAnotherSave = false;
            }
            else
            {
                if(_successCallback != null)
                {
                    _successCallback();
                }
            }
        }
    }

    private void onBlockSaveFailure(PlayFabError playFabError)
    {
        if(_currentRequestAttemptNumber < MAXIMUM_SAVE_REQUEST_ATTEMPTS)
        {
            SaveState = AccountSaveState.UpdateRequest_RetryLastBlock;
            Debug.LogWarning(string.Format("<color=#FFFF00>{0}.onBlockSaveFailure(), Failed to update user's data and trying again, playFabError = '{1}', _currentRequestAttemptNumber = {2}</color>", ToString(), playFabError.ToString(), _currentRequestAttemptNumber.ToString()));

            _currentRequestAttemptNumber++;
            SendUpdateRequest();
        }
        else
        {
            SaveState = AccountSaveState.Failure;
            Debug.LogWarning(string.Format("<color=#FF0000>{0}.onBlockSaveFailure(), Failed to update user's data on final try, playFabError = '{1}', _currentRequestAttemptNumber = {2}</color>", ToString(), playFabError.ToString(), _currentRequestAttemptNumber.ToString()));
            // A resave queued during a failed chain is dropped. The Failure state lets a later
            // BeginSave start over from the first block.
            _immediatelyTriggerAnotherSave = false;

            if(_failureCallback != null)
            {
                _failureCallback();
            }
        }
    }
}
