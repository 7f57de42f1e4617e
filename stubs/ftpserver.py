# Stand-in for the FTP server GALsync uploads data files to and downloads them from:
# pyftpdlib on 127.0.0.1:21 with one user (name, password) who may read and write the given folder.
# Usage: /usr/bin/python3 ftpserver.py <folder> <user> <password>
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

folder, user, password = sys.argv[1:4]
authorizer = DummyAuthorizer()
authorizer.add_user(user, password, folder, perm="elradfmw")
FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", 21), FTPHandler).serve_forever()
